/// <summary>
/// Callback signature reporting a sequence result by its integer command id.
/// </summary>
public delegate void SequenceResult(int commandID);
