/*
 * Each frame maps the sibling Scrollbar's value onto a radially filled Image, setting its fill
 * amount and blending its colour from start to end.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Scrollbar))]
public class BindCircleForImage : MonoBehaviour {
	[SerializeField]
	Image CircleImage;
	[SerializeField]
	Color start;
	[SerializeField]
	Color end;
	[SerializeField]
	Color current;

	Scrollbar scrollbar { get { return GetComponent<Scrollbar>(); } }
	void Start(){
		CircleImage.type = Image.Type.Filled;
		CircleImage.fillMethod = Image.FillMethod.Radial360;
		CircleImage.fillOrigin = 0;
	}
	void Update () {
		// Floored at 0.001 so the fill never reaches zero.
		CircleImage.fillAmount = Mathf.Max(scrollbar.value , 0.001f);
		CircleImage.color = Color.Lerp(start , end , scrollbar.value);
		current = Color.Lerp(start , end , scrollbar.value);
	}
}
