using UnityEngine;

// Counters shared by the crane level's cargo pieces.
public class WallTriggerLev6 : MonoBehaviour
{
	public static int CountDeActive;
	public static int Cranecount;
}
