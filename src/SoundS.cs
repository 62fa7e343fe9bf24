/// <summary>
/// Sound ids; each one's value indexes Soundmanager's AudioSources in this order.
/// </summary>
public enum SoundS
{
    BACKGROUND,
    CLICK,
    DARTS,
    DIE,
    ENEMYDAME,
    HITARROW,
    HITTEDENEMY,
    HOACHAO,
    SLASH
}
