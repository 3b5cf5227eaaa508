/*
 * An empty MonoBehaviour that declares no fields or methods of its own.
 */
using EVVONEX;
using UnityEngine;

public class G2_MissionManager : MonoBehaviour
{
}
