namespace ValdaTor.Logic.DTO
{
    using System;

    public class AddInstitutionUserDTO : NewUserDTO
    {
        public Guid InstitutionId { get; set; }
    }
}
