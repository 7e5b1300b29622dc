/*
 * Plain data holder with an Id, a name and a nullable ParentId.
 */
namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

public class DepDto
{

    public int Id { get; set; }
    public string name { get; set; }
    public  int? ParentId { get; set; }
    


}
