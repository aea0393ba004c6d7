using UnityEngine;

public class rotaTion : MonoBehaviour {
    public Vector3 RotaeAxis;
    public float Speed = 20f;
    // Update is called once per frame
    void Update () {
        // Scaled by deltaTime so Speed is applied per second, independent of frame rate.
        transform.Rotate(RotaeAxis * Time.deltaTime * Speed);
	}
}
