/// <summary>
/// Three location awareness levels in declaration order: truncated 0, disabled 1, normal 2.
/// </summary>
public enum MoPubLocationAwareness
{
    TRUNCATED,
    DISABLED,
    NORMAL
}
