public class InvalidSessionIdEvent : BaseSplunkEvent
{
}
