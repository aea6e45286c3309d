/*
 * Scrolling list for high-score rows, with all behaviour inherited from RecyclingScrollView.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighscoresList : RecyclingScrollView
{

}
