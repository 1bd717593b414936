namespace ValdaTor.Logic.Services.Interface
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IFacultyService
    {
        Task<IEnumerable<FacultyDTO>> GetAllActiveFacultyBy();
        Task<FacultyDTO> GetFacultyBy(long id);
        Task<FacultyDTO> AddNewFaculty(FacultyDTO facultyDTO);
        Task<FacultyDTO> UpdateFaculty(FacultyDTO facultyDTO);
    }
}
