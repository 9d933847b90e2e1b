namespace OBDALIO.Net.Internal;

internal static class RecordingNames
{
    // Names that Windows refuses are refused everywhere, so a recording can move between systems.
    private static readonly char[] InvalidCharacters = ['/', '\\', ':', '*', '?', '"', '<', '>', '|'];

    public static void Validate(string name)
    {
        // Null, empty and whitespace-only names are refused.
        if (string.IsNullOrWhiteSpace(name))
            throw new ArgumentException("A recording needs a name.", nameof(name));
        // "." and ".." would name the current or parent folder instead of a new one.
        if (name is "." or ".." || name.IndexOfAny(InvalidCharacters) >= 0 || name.Any(char.IsControl))
            throw new ArgumentException($"\"{name}\" is not a valid folder name for a recording.", nameof(name));
    }
}
