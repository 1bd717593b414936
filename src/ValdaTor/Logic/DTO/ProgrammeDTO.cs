/*
 * Programme record that inherits all of its members from NameDTO.
 */
namespace ValdaTor.Logic.DTO
{
    public class ProgrammeDTO : NameDTO
    {
    }
}
