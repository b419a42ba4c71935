/*
 * Defines two enums with explicit values, one for click errors and one for level kinds;
 * CBLevelType starts at 1, so the default 0 names no member.
 */
using System;

namespace ChartboostSDK {
    
    /// Click Error
    public enum CBClickError {
        UriInvalid = 0,
        UriUnrecognized = 1,
        AgeGateFailure = 2,
        Internal = 3
    }

    /// Level Type
    public enum CBLevelType {
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA = 2,
        CHARACTER_LEVEL = 3,
        OTHER_SEQUENTIAL = 4,
        OTHER_NONSEQUENTIAL = 5
    }
}
