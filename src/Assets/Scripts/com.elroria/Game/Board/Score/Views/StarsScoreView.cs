/*
 * Base class for star rows. A subclass lays out _stars in CreateStars, and scoreReached fills the
 * first N stars, where N is the number of thresholds the score meets. PlaySound is dispatched when
 * a star newly fills and soundPlayer is set.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;

public abstract class StarsScoreView : View {

    public bool soundPlayer = false;
    
    protected int[] _scores;
    protected float[] _offsets;
    public GameObject[] _stars;

    public readonly Signal PlaySound = new Signal();
    
    public abstract void CreateStars(int[] scores, float[] offsets);
    
    public void scoreReached(int score) {
        int fillStars = 0;

        // Thresholds are counted rather than indexed. With thresholds 100, 200 and 300, a score of
        // 250 fills 2 stars, and stars always fill from index 0.
        foreach(int s in _scores) {
            if(score >= s) {
                fillStars++;
            }
        }
        
        if (ActivateStars(fillStars) && soundPlayer) {
                    
                    PlaySound.Dispatch();
            }

    }
    
    private bool ActivateStars(int starsAmount) {
        bool starFilled = false;
        for (int i = 0; i < starsAmount; i++)
        {
            // Star.fill returns true only when the sprite changes from not-full to full, so an
            // already filled star does not trigger the sound again.
            if (_stars[i].GetComponent<Star>().fill())
                starFilled = true;
        }
        return starFilled;
    }
    public void restartStars() {
			for(int i =0;i<_stars.Length;i++)
            _stars[i].GetComponent<Star>().restart();
    }
      
}
