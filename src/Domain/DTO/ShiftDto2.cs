/*
 * Plain data holder with lowercase id, name, type and dst properties.
 */
namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

public class ShiftDto2
{
    public int id { get; set; }
    public string  name { get; set; }
    public string  type { get; set; }
    public int  dst { get; set; }
}
