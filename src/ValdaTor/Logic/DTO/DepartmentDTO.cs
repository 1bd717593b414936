/*
 * Department view with only the NameDTO fields.
 */
namespace ValdaTor.Logic.DTO
{
    public class DepartmentDTO : NameDTO
    {
    }
}
