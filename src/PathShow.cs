/*
 * In the editor, draws gizmo lines that join the child transforms in hierarchy order.
 */
using UnityEngine;
public class PathShow : MonoBehaviour
{
    public Transform[] AllPaths;
    public Color Cgizmoz = Color.red;

    void OnDrawGizmos()
    {
        AllPaths = transform.GetComponentsInChildren<Transform>();

        for (int i = 0; i < AllPaths.Length; i++)
        {
            // Index 0 is this object itself, so the first line runs from index 1 to index 2, the
            // first child to the second.
            if (i > 1)
            {
                if (AllPaths[i] != transform)
                {
                    int prevPath = i - 1;
                    Gizmos.color = Cgizmoz;
                    Gizmos.DrawLine(AllPaths[prevPath].position, AllPaths[i].position);
                }
            }
        }
    }
}
