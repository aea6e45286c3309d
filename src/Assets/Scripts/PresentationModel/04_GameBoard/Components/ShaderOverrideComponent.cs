/*
 * Each frame forces a shader onto the mesh renderer under the current skeleton, preferring the
 * sibling PieceDisplay's skeleton over the child found in Awake. When Shader is set it goes onto
 * every material; otherwise ShaderName is looked up with Shader.Find and applied to the renderer's
 * first material.
 */
using UnityEngine;

public class ShaderOverrideComponent : MonoBehaviour
{
    public Shader Shader;
    public PieceDisplay _pieceDisplay;

    private SkeletonAnimation _skeletonAnimation;

    public string ShaderName = string.Empty;

    public void Awake()
    {
        _pieceDisplay = GetComponent<PieceDisplay>();
        _skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
    }

	public void LateUpdate()
    {
        if (_pieceDisplay != null)
        {
            _skeletonAnimation = _pieceDisplay.CurrentSkeletonAnimation;
        }
        if (_skeletonAnimation != null)
        {
            var renderer = _skeletonAnimation.GetComponentInChildren<MeshRenderer>();

            if (renderer != null)
            {
                if (Shader != null)
                {
                    foreach (var material in renderer.materials)
                    {
                        material.shader = Shader;
                    }
                }
                else if (!string.IsNullOrEmpty(ShaderName))
                {
                    var shader = Shader.Find(ShaderName);
                    if (shader != null)
                    {
                        renderer.material.shader = shader;
                        // Shader is always null inside this branch, so the found shader is cached
                        // and later frames take the first branch, which covers every material.
                        if (Shader == null)
                        {
                            Shader = shader;
                        }
                    }
                }
            }
        }
    }
}
