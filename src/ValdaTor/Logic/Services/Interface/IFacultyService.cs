/*
 * Contract for faculty reference data: list, get by id, add and update, all exchanging FacultyDTO.
 */
namespace ValdaTor.Logic.Services.Interface
{
    public interface IFacultyService
    {
        Task<IEnumerable<FacultyDTO>> GetAllActiveFacultyBy();
        Task<FacultyDTO> GetFacultyBy(long id);
        Task<FacultyDTO> AddNewFaculty(FacultyDTO facultyDTO);
        Task<FacultyDTO> UpdateFaculty(FacultyDTO facultyDTO);
    }
}
