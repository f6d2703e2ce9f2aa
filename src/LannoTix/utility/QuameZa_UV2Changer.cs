/*
 * Fills the mesh's second UV channel with one constant coordinate at Awake, in edit mode too, so
 * every vertex carries the same newUV2 value.
 */
using UnityEngine;

[AddComponentMenu("Melmemex/Utility/Mesh")]
[RequireComponent(typeof(MeshFilter))]
[ExecuteInEditMode]
public class QuameZa_UV2Changer : MonoBehaviour
{
	public MeshFilter targetMeshFilter;
    public Vector2 newUV2 = new Vector2(0.00f, 0.00f);

    //////////////////////////////////////////////////////////////////////////////////////////
    
	void Awake()
	{
		if(!targetMeshFilter)
		{
			targetMeshFilter = transform.gameObject.GetComponent<MeshFilter>();
			
			if(targetMeshFilter == null)
			{
				Debug.LogError("There is no MeshFiler component in " + transform.gameObject.name + ".");
			}
		}

		Vector3[] vertices = targetMeshFilter.mesh.vertices;
		// The array has one entry per vertex because uv2 must match the vertex count; for example,
		// 24 vertices give 24 copies of newUV2.
		Vector2[] uvs = new Vector2[vertices.Length];
		
		for(int index = 0; index < uvs.Length; ++index)
		{
			uvs[index] = newUV2;
		}
		
		targetMeshFilter.mesh.uv2 = uvs;
	}
}
