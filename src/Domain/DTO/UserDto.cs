/*
 * Carries user data: Id, EmpId, name, email and photo, an optional GroupId, and a nested P_userDto
 * holding its own Id and Name.
 */
using Nop.Services.Messages;

namespace Nop.Plugin.FenriNia.Eevator.Domain.DTO;

public class UserDto
{
    public int Id { get; set; }
    public int EmpId { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
   
    public string Photo { get; set; }
    
    public int? GroupId { get; set; }
    public P_userDto P_userDto { get; set; }
}

public class P_userDto
{
    public int Id { get; set; }
    public string Name { get; set; }
}
