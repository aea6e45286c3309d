using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Represents a visual Goal with an icon and description text.
/// </summary>
public class GoalView : MonoBehaviour
{

    // Reference to the UI Image element where the icon will be displayed.
    public Image Image;
    /// <summary>
    /// GoalsView activates either Image or Animation, depending on the goal's graphic type.
    /// </summary>
    public SkeletonAnimation Animation;

    // Reference to the UI Text element where the description will be displayed.
    public TextMeshPro Text;
    // Reference to the IGraphicGoal that this view represents.
    public IGraphicGoal Goal;
    /// <summary>
    /// Updates the status text of the goal.
    /// </summary>
    /// <param name="status">The status text for the goal.</param>
    public void UpdateStatus(string status)
    {

        // Subscribed to the goal's StatusUpdated by GoalsView.AddGoal.
        this.Text.text = status;
    }
}
