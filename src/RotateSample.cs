/*
 * On Start, begins one iTween rotation toward the inspector-set x, y and z angles, using the given
 * ease, loop type, delay and duration.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {
    public float x;
    public float y;
    public float z;
    public float Delay;
	public float TimeCompletion;
    public string EaseType;
    public string loopType;

    void Start()
    {
        iTween.RotateTo(gameObject, iTween.Hash("x", x, "y", y, "z", z, "easeType", EaseType, "loopType", loopType, "delay", Delay,"time",TimeCompletion));
    }
}
