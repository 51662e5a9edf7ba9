/*
 * Pulses the object's scale around a base size along a sine wave.
 */
using UnityEngine;

public class loopScale : MonoBehaviour {

    public float speed;
    public float count;
    public Vector3 scale;
    public float transisitionState = 1.0f;
    Transform thisTransform;

	void Start ()
    {
        thisTransform = gameObject.transform;
	}
	
	void Update ()
    {
        count += speed * Time.deltaTime;
        float unit = Mathf.Sin(count);
        Vector3 scaleVector = (scale + new Vector3(unit, unit, unit)) * transisitionState;
        // Example: scale (1,1,1), sine 1 and transisitionState 1 give a target of (2,2,2).
        // MoveTowards caps the change at 10 units per second.
        thisTransform.localScale = Vector3.MoveTowards(thisTransform.localScale, scaleVector, Time.deltaTime * 10.0f);
    }
}
