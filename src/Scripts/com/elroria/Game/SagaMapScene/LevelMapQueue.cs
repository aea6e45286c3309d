/*
 * Collects Action callbacks in a public list in the order they are added.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelMapQueue
{
    public List<Action> Actions = new List<Action>();

    public void Add(Action action)
    {
        Actions.Add(action);
    }
}
