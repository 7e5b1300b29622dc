using System.Text.RegularExpressions;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Numbers from a start number set in the settings (EevatorSettings *StartNumber).
/// </summary>
public static class ElevNumbering
{
    /// <summary>
    /// The next number after a start number such as "Q-1000": the start itself while no number of that
    /// shape is taken, otherwise one past the highest taken, with the same prefix and width.
    /// Null when the start number ends in no digits (the caller's own numbering applies).
    /// </summary>
    public static string NextNumber(string startNumber, IEnumerable<string> takenNumbers)
    {
        var start = Regex.Match(startNumber ?? string.Empty, @"^(.*?)(\d+)$");
        if (!start.Success)
            return null;

        var prefix = start.Groups[1].Value;
        var digits = start.Groups[2].Value;
        var next = long.Parse(digits);
        foreach (var taken in takenNumbers.Where(n => n != null && n.StartsWith(prefix)))
        {
            if (long.TryParse(taken[prefix.Length..], out var number) && number >= next)
                next = number + 1;
        }

        return prefix + next.ToString().PadLeft(digits.Length, '0');
    }
}
