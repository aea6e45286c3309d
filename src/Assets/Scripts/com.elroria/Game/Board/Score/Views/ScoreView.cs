using System;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Shows visual representation of score and goals
/// </summary>
public class ScoreView : View
{
	/// <summary>
	/// The display of the progress bar
	/// </summary>
	[SerializeField]
	private ProgressBar _progressBar;

	[SerializeField]
	private StarsScoreView _stars;

	private int _totalScore;
	private int[] _starThresholds;


	/// <summary>
	/// Stores the total score and the star thresholds used when the view starts
	/// </summary>
	public void Construct(int totalScore, int[] starThresholds)
	{
        // Must run before Start. Otherwise Start finds no thresholds and creates no stars.
        _totalScore = totalScore;
        _starThresholds = starThresholds;
	}


	public void Start() {
		if (!this.gameObject.activeInHierarchy || _starThresholds == null || _starThresholds.Length == 0) {
			return;
        }
		float[] offsets = new float[_starThresholds.Length];

		// A zero total would divide by zero in the offsets below.
		if (_totalScore == 0)
		{
			throw new Exception("Total score is zero");
		}
        for (int i = 0; i < _starThresholds.Length;i++) {
            // The bar maximum is 1.2 times the total, so offsets share that divisor. Thresholds
            // 1000, 2000 and 3000 with total 3000 give 0.278, 0.556 and 0.833.
            offsets[i] = (float)_starThresholds[i] / (float)_totalScore / 1.2f;
        }
		
       _stars.CreateStars(_starThresholds, offsets);
	   // Leaves the top sixth of the bar above the last threshold.
	   _progressBar.Max = _totalScore * 1.2f;
		for (int i = 0; i < _starThresholds.Length; i++) {

			// UpdateStars fires when the animated bar crosses the threshold, not when the score is
			// set.
			_progressBar.AddListener(_starThresholds[i], UpdateStars);
        }


    }

	private void UpdateStars(float score) {
	   _stars.scoreReached((int)score);
      }

    /// <summary>
    /// Updates the visual display of the progress bar
    /// </summary>
    /// <param name="score">The current value the progress bar should display</param>
    public void UpdateView(int score)
	{
		if (!this.gameObject.activeInHierarchy)
		{
			return;
		}
        int counter = score;

        // Sets only the target, so the bar animates toward it.
        _progressBar.Value = counter;
    }
	public void RestartView() {

		if (!this.gameObject.activeInHierarchy)
		{
			return;
		}
		_progressBar.Reset();
        _stars.restartStars();

    }
}
