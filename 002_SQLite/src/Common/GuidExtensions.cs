/*
 * Adds IsEmpty to Guid, true only when it equals Guid.Empty.
 */
using System;

namespace Common;

public static class GuidExtensions
{
    public static bool IsEmpty(this Guid guid)
    {
        return guid == Guid.Empty;
    }
}
