/// <summary>
/// Marker for every event payload that EventManager carries.
/// </summary>
public interface IEventParameterBase
{
}
