/// <summary>
/// Color roles a widget can take from the orchestrator's configured palette.
/// </summary>
public class NGUIEnums
{
    public enum NGUIElementType { Background, BackgroundSelected, Primary, PrimarySelected, Font, FontSelected, Featured }
}
