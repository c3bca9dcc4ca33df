using UnityEngine;

/// <summary>
/// Once it has a target, the camera moves smoothly to a point behind and above it and looks at it.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public float distance = 10f;
    public float height = 5f;
    public float damping = 3f;
    Transform target;

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
    }

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
