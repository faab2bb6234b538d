/*
 * Snaps x and y to the nearest multiple of 0.47 every update, in edit mode too; x 1.0 becomes
 * 0.94.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class EditorGrid : MonoBehaviour
{
	private float x, y, z;
	private float cell_size = 1;
 
	void Start ()
    {
		cell_size = 0.47f;
		x = 0; y = 0; z = 0;
	}
 
	void Update ()
    {
		x = Mathf.Round(transform.position.x/cell_size)*cell_size;
		y = Mathf.Round(transform.position.y/cell_size)*cell_size;
		z = transform.position.z;
		transform.position = new Vector3(x, y, z);
	}
}
