/*
 * Converts numbers to and from a short text form: a mantissa with three decimals followed by a
 * letter suffix for each power of 1000, such as A for thousands. StringToDouble reverses the
 * suffixes written by DoubleToString and IntToString.
 */
using System;
using System.Globalization;
using System.Text;

using UnityEngine; //UI컴포넌트 접근을 위해

public class MyUtils : MonoBehaviour {

    public static string DoubleToString(double value)
    {
        if (value < 1000)
        {
            return ((int)value).ToString();
        }

        // Written in the invariant culture, so the '.' and 'E+' looked for below are there on
        // every device.
        string temp = value.ToString(CultureInfo.InvariantCulture);
        int pos;
        double num;

        // Large doubles print in E notation; the part before 'E' becomes the mantissa and the
        // exponent gives pos, so 1.5E+15 yields pos 15 and later the text 1.500E.
        int powerUnder = temp.IndexOf('+');
        if (powerUnder != -1)
        {
            pos = int.Parse(temp.Substring(powerUnder + 1));
            num = double.Parse(temp.Substring(0, powerUnder - 1), CultureInfo.InvariantCulture);
        }
        else
        {
            powerUnder = temp.IndexOf('.');
            if (powerUnder > 1)
            {
                pos = powerUnder - 1;
            }
            else
            {
                pos = temp.Length - 1;
            }

            num = value / Math.Pow(10, pos);
        }


        // Example: 12345.6 has pos 4, so underMin 1 and over 1 turn 1.23456 into 12.346 with
        // suffix A.
        int underMin = pos / 3;
        int over = pos % 3;
        if (over > 0)
        {
            num *= Math.Pow(10, over);
        }

        StringBuilder sb = new StringBuilder(num.ToString("F3"));

        if (underMin > 0)
        {
            // Suffixes past 25 use two letters: 26 gives B 1 and S 0, written AA, while 1 to 25
            // give A to Y.
            int B = underMin / 26;
            int S = underMin % 26;
            if (B > 0)
            {
                sb.Append((char)(B + 64));
                sb.Append((char)(S + 65));
            }
            else
            {
                sb.Append((char)(S + 64));
            }
        }

        return sb.ToString();
    }

    public static double StringToDouble(string value)
    {
        int nPos = -1;

        value = value.ToUpper();
        int nCount = value.Length;
        for (int i = 0; i < nCount; ++i)
        {
            char c = value[i];
            if (c >= 'A' && c <= 'Z')
            {
                nPos = i;
                break;
            }
        }

        double dValue = 0f;

        if (nPos > 0)
        {
            double.TryParse(value.Substring(0, nPos), out dValue);

            int nUnderMin;

            // Two letters map back as first × 26 − 1 + second, so AA returns to 26, and one letter
            // counts from A = 1; the number before the letters is then multiplied by 1000 per
            // step.
            if (nPos + 1 < value.Length && value[nPos + 1] >= 'A' && value[nPos + 1] <= 'Z')
            {
                nUnderMin = (value[nPos] - 64) * 26 - 1 + value[nPos + 1] - 64;
            }
            else
            {
                nUnderMin = value[nPos] - 64;
            }

            dValue *= Math.Pow(10, 3 * nUnderMin);
        }
        else
        {
            // With no letter, or a letter in first place, the whole string is parsed, and a failed
            // parse returns 0.
            double.TryParse(value, out dValue);
        }

        return dValue;
    }

    public static string IntToString(int value)
    {
        if (value < 1000)
        {
            return value.ToString();
        }

        string temp = value.ToString();
        // pos is the digit count minus one, so 1500 gives pos 3, mantissa 1.5 and the text 1.500A.
        int pos = temp.Length - 1;

        double num = value / Math.Pow(10, pos);

        int underMin = pos / 3;
        int over = pos % 3;
        if (over > 0)
        {
            num *= Math.Pow(10, over);
        }

        StringBuilder sb = new StringBuilder(num.ToString("F3"));

        if (underMin > 0)
        {
            int B = underMin / 26;
            int S = underMin % 26;
            if (B > 0)
            {
                sb.Append((char)(B + 64));
                sb.Append((char)(S + 65));
            }
            else
            {
                sb.Append((char)(S + 64));
            }
        }

        return sb.ToString();
    }
}
