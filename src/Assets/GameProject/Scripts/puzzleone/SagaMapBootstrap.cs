/*
 * StrangeIoC context view that builds a SagaMapContext around itself in Awake.
 */
using strange.extensions.context.impl;
using UnityEngine;

public class SagaMapBootstrap : ContextView
{
    public SagaMapBootstrap()
    {
    }

    private void Awake()
    {
        context = new SagaMapContext(this);
    }
}
