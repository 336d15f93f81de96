using UnityEngine;

/// <summary>
/// Contains the screen orientation info.
/// </summary>
public enum AdOrientation
{
    /// <summary>
    /// Horizontal screen orientation.
    /// </summary>
    HORIZONTAL,

    /// <summary>
    /// Vertical screen orientation.
    /// </summary>
    VERTICAL
}

/// <summary>
/// Values are implicit and start at 0 in declaration order, so reordering changes their integers.
/// </summary>
public enum AdSize
{
    BANNER,

    IAB_MRECT,

    IAB_BANNER,

    IAB_LEADERBOARD,

    SMART_BANNER
}

public enum AdHorizontalPosition
{
    CENTER_HORIZONTAL,

    LEFT,

    RIGHT
}

public enum AdVerticalPosition
{
    CENTER_VERTICAL,

    TOP,

    BOTTOM
}

public enum AdMockupStyle
{
    /// <summary> Dark colors and texture for banner </summary>
    DARK,

    /// <summary> Light colors and texture for banner </summary>
    LIGHT
}

/// <summary>
/// JANUARY is 0 and DECEMBER is 11, not 1..12.
/// </summary>
public enum AdMonth
{
    /// <summary> January </summary>
    JANUARY,

    /// <summary> February </summary>
    FEBRUARY,

    /// <summary> March </summary>
    MARCH,

    /// <summary> April </summary>
    APRIL,

    /// <summary> May </summary>
    MAY,

    /// <summary> June </summary>
    JUNE,

    /// <summary> July </summary>
    JULY,

    /// <summary> August </summary>
    AUGUST,

    /// <summary> September </summary>
    SEPTEMBER,

    /// <summary> October </summary>
    OCTOBER,

    /// <summary> November </summary>
    NOVEMBER,

    /// <summary> December </summary>
    DECEMBER
}

/// <summary>
/// UNKNOWN is 0, so it is the default value of an unset AdGender.
/// </summary>
public enum AdGender
{
    UNKNOWN,

    MALE,

    FEMALE
}
