using UnityEngine;

/// <summary>
/// Offsets this mesh's sorting order by that of the nearest Canvas above it, so the mesh sorts with
/// that canvas's UI.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
public class CanvasLayerGrabber : MonoBehaviour
{

  public void Start()
  {
    //Get our renderer and set the sort to the parent sorting order.
    //Note: only do this onStart.

    MeshRenderer meshRend = GetComponent<MeshRenderer>();
    // Adds to the order set on the renderer. For example, own order 2 under a canvas of order 10
    // gives 12. Running this again would add the canvas order a second time.
    meshRend.sortingOrder = meshRend.sortingOrder + GetLayerFromParents();
  }

  //Walks up the hierarchy until we either a) Find the first canvas in line, or b) We hit the top of the hierarchy
  //Returns 0 if none is found.
  int GetLayerFromParents()
  {
    // The nearest canvas wins, not the root one. The loop ends when the parent becomes null at the
    // top of the hierarchy.
    for (Transform p = transform.parent; p; p = p.parent)
    {
      var canv = p.GetComponent<Canvas>();
      if (canv != null)
      {
        return canv.sortingOrder;
      }
    }

    return 0;
  }
}
