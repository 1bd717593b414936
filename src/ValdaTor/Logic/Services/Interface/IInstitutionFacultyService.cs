namespace ValdaTor.Logic.Services.Interface
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using ValdaTor.Logic.DTO;

    public interface IInstitutionFacultyService
    {
        Task<IEnumerable<InstitutionFacultyDTO>> AddInstitutionFaculty(AddInstitutionFacultyDTO addInstitutionFacultyDTO);
        Task<IEnumerable<InstitutionFacultyDTO>> GetInstitutionFaculty(Guid institutionId, bool? status);
        Task<bool> ToggleInstitutionFacultyStatus(long institutionFacultyId, bool status);
    }
}
