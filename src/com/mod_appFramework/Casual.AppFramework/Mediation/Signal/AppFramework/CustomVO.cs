/// <summary>
/// Immutable id, amount and value triple; value defaults to -1 when omitted. A default-constructed
/// struct has a null id and 0 for amount and value.
/// </summary>
public struct CustomVO
{
    private readonly string id;

    private readonly int amount;

    private readonly int value;

    public CustomVO(string id, int amount, int value = -1)
    {
        this.id = id;
        this.amount = amount;
        this.value = value;
    }

    public string ID
    {
        get { return this.id; }
    }

    public int Amount
    {
        get { return this.amount; }
    }

    public int Value
    {
        get { return this.value; }
    }
}
