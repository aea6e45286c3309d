using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A plain list: one item renderer (IListItemRenderer) per data item, made from a template under this object.
/// </summary>
public class DataList : MonoBehaviour
{
    [SerializeField] private GameObject itemRendererTemplate;

    private List<GameObject> _itemRenderers;

    public IList DataProvider
    {
        set
        {
            if (_itemRenderers != null)
            {
                foreach (GameObject itemRenderer in _itemRenderers)
                {
                    Destroy(itemRenderer);
                }
            }

            _itemRenderers = new List<GameObject>();
            foreach (object data in value)
            {
                GameObject itemRenderer = Instantiate(itemRendererTemplate);
                itemRenderer.transform.SetParent(transform, false);
                itemRenderer.GetComponent<IListItemRenderer>().Data = data;
                _itemRenderers.Add(itemRenderer);
            }
        }
    }
}
