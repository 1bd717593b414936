namespace ValdaTor.Logic.Services
{
    using System;
    using System.IdentityModel.Tokens.Jwt;
    using System.Security.Claims;
    using System.Text;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.Extensions.Options;
    using Microsoft.IdentityModel.Tokens;
    using ValdaTor.Data;
    using ValdaTor.Data.Models;
    using ValdaTor.Logic.DTO;
    using ValdaTor.Logic.Helpers;
    using ValdaTor.Logic.Helpers.SupportModel;
    using ValdaTor.Logic.Services.Interface;

    public partial class AccountService : IAccountService
    {
        private readonly ValdaTorContext _context;
        private readonly AppSettings _appSettings;

        public AccountService(ValdaTorContext context, IOptions<AppSettings> appSettings)
        {
            _context = context;
            _appSettings = appSettings.Value;
        }

        public async Task<AuthResponseDTO> Login(LoginDTO model)
        {
            var user = await _context.Set<User>().Include(u => u.Person).FirstOrDefaultAsync(u => u.Username == model.Username);
            if (user == null || !user.Active || !SecurityHelper.VerifyPassword(model.Password, user.PasswordHash))
            {
                return null;
            }

            return Authenticate(user);
        }

        private AuthResponseDTO Authenticate(User user)
        {
            var credentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.ASCII.GetBytes(_appSettings.Secret)), SecurityAlgorithms.HmacSha256);
            var token = new JwtSecurityToken(claims: new[] { new Claim("id", user.Id.ToString()), new Claim("role", user.Role) }, expires: DateTime.UtcNow.AddDays(1), signingCredentials: credentials);
            return new AuthResponseDTO
            {
                Token = new JwtSecurityTokenHandler().WriteToken(token),
                UserId = user.Id,
                PersonId = user.PersonId,
                Role = user.Role,
                Name = user.Person.FirstName + " " + user.Person.LastName,
                InstitutionId = user.Person.InstitutionId
            };
        }
    }
}
