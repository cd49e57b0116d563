/*
 * Each frame feeds the Scrollbar value into a material's angle and colour properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class BindCircleForShader : MonoBehaviour {
	[SerializeField]
	Color start;
	[SerializeField]
	Color end;
	[SerializeField]
	Material CircleMaterial;

	Scrollbar scrollbar { get { return GetComponent<Scrollbar>(); } }

	void Update () {
		// A value of 0 gives -3.14, 0.5 gives 0 and 1 gives 3.14.
		CircleMaterial.SetFloat("_Angle" , Mathf.Lerp(-3.14f , 3.14f , scrollbar.value));
		CircleMaterial.SetColor("_Color" , Color.Lerp(start , end , scrollbar.value));
	}
}
