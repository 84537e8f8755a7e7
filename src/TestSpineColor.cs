/*
 * Copies the serialized R, G, B and A values onto a SkeletonAnimation's skeleton colour once at
 * Start, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TestSpineColor : MonoBehaviour
{
	[SerializeField]
	private float R, G, B, A;

	private SkeletonAnimation sa;
	// Use this for initialization
	void Start()
	{
		sa = gameObject.GetComponent<SkeletonAnimation>();
		if(sa != null)
		{
			sa.skeleton.r = R;
			sa.skeleton.g = G;
			sa.skeleton.b = B;
			sa.skeleton.a = A;
		}
	}
}
