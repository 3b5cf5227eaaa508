// Replacement for the UnbiasedTime plug-in: this machine's clock.
using System;

public class UnbiasedTime
{
    static readonly UnbiasedTime instance = new UnbiasedTime();
    public static UnbiasedTime Instance { get { return instance; } }
    public DateTime Now() { return DateTime.Now; }
}
