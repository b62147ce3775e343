// Stand-in for the UI extensions' HorizontalScrollSnap: page snapping is layout and drawing, not rebuilt here.
using UnityEngine;

public class HorizontalScrollSnap : MonoBehaviour
{
	public void Recalculate(bool resetChildPositions) { }
}
