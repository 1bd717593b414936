/*
 * Session record that inherits all of its members from NameDTO.
 */
namespace ValdaTor.Logic.DTO
{
    public class SessionDTO : NameDTO
    {
    }
}
