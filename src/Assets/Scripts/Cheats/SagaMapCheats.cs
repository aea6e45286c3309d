public class SagaMapCheats : CheatsBase
{
}
