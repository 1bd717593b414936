/*
 * Faculty view with only the NameDTO fields.
 */
namespace ValdaTor.Logic.DTO
{
    public class FacultyDTO : NameDTO
    {
    }
}
