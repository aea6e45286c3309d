/*
 * Component, active in edit mode too, holding one BezierSpline reference.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelNodesAligner: MonoBehaviour 
{
	public BezierSpline BezierSpline;
}
