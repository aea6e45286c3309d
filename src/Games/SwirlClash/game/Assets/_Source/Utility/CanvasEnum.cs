// The canvases a scene labels with CanvasLabel; the contexts bind each one's GameObject by this name.
public enum CanvasEnum
{
    BoardUI,
    SagaMap
}
