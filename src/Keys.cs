/// <summary>
/// Keys that the game keeps out of a reader's sight; each holds its own member name.
/// </summary>
public static class PEED
{
    public const string DC = "DC";
    public const string ED = "ED";
    public const string af = "af";
    public const string ag = "ag";
    public const string ah = "ah";
    public const string ai = "ai";
    public const string aj = "aj";
    public const string ak = "ak";
    public const string al = "al";
    public const string am = "am";
    public const string an = "an";
    public const string ao = "ao";
}

/// <summary>
/// Tags of the draggable spa items; 千 opts out of dragging. Each holds its own member name.
/// </summary>
public static class 啟
{
    public const string 千 = "千";
    public const string 卆 = "卆";
    public const string 卄 = "卄";
    public const string 升 = "升";
    public const string 十 = "十";
    public const string 卂 = "卂";
    public const string 卅 = "卅";
}

/// <summary>
/// Lipstick tool keys; each holds its own member name.
/// </summary>
public static class CustomKey
{
    public const string LipAri = "LipAri";
    public const string EraserAri = "EraserAri";
}

public static class TagHolder
{
    public const string PimpleTag = "Pimple";
    public const string PowderTag = "Powder";
}
