/*
 * Builds and saves one complete test school. It creates the institution, a bursar login, a
 * session, a level, a programme, a Physics department, a primary and a secondary vendor account, a
 * School Fees collection with a 2000 split to the secondary account, an API access record and a
 * Paystack platform. The tag is woven into each unique value (email, phone, account numbers,
 * keys), so several schools can live in one database. Tests read ids and keys back from the
 * exposed properties after saving.
 */
namespace ValdaTor.Tests
{
    using ValdaTor.Data;
    using ValdaTor.Logic.Helpers;

    public class School
    {
        /// <summary>
        /// The plain password is kept so tests can sign in as the bursar; only its hash is stored.
        /// </summary>
        public const string BursarPassword = "Bursar@123";

        /// <summary>
        /// The Id is set here so other rows can use InstitutionId before anything is saved.
        /// </summary>
        public Institution Institution { get; } = new Institution { Id = Guid.NewGuid(), Name = "Test School", StateId = 1, InstitutionTypeId = 1, Active = true };
        public User Bursar { get; }
        public Session Session { get; } = new Session { Name = "2026/2027" };
        public Level Level { get; } = new Level { Name = "100", InstitutionTypeId = 1 };
        public Programme Programme { get; } = new Programme { Name = "BSc" };
        public InstitutionDepartment Department { get; }
        public Bank Bank { get; } = new Bank { Name = "Test Bank", Code = "001" };
        public VendorBankDetail PrimaryAccount { get; }
        public VendorBankDetail SecondaryAccount { get; }
        public Collection Collection { get; }
        public CollectionFeeSplit Split { get; }
        public ApiAccess ApiAccess { get; }
        public PaymentGateway Gateway { get; } = new PaymentGateway { Name = "Paystack" };

        public School(ValdaTorContext db, string tag)
        {
            var person = new Person { FirstName = "Bursar", LastName = tag, Email = $"bursar.{tag}@mail.example", PhoneNumber = "0800" + tag, Institution = Institution, OnboardingStatus = OnboardingStatus.Approved };
            // The username is the email, which tests pass to SignIn.
            Bursar = new User { Person = person, Username = person.Email, PasswordHash = SecurityHelper.HashPassword(BursarPassword), Role = "2", Active = true };
            var faculty = new InstitutionFaculty { InstitutionId = Institution.Id, Faculty = new Faculty { Name = "Science" } };
            Department = new InstitutionDepartment { InstitutionFaculty = faculty, Department = new Department { Name = "Physics" } };
            PrimaryAccount = Account(true, "1000" + tag);
            SecondaryAccount = Account(false, "2000" + tag);
            // The Guid Id lets Split below set CollectionId before the first save.
            Collection = new Collection { Id = Guid.NewGuid(), Institution = Institution, Session = Session, Name = "School Fees", CollectionKey = "KEY-" + tag, Active = true, DateCreated = DateTime.Now };
            Split = new CollectionFeeSplit { CollectionId = Collection.Id, VendorBankDetail = SecondaryAccount, Amount = 2000 };
            ApiAccess = new ApiAccess { InstitutionId = Institution.Id, ApiKey = "API-" + tag, AccessToken = "TOKEN-" + tag, DateCreated = DateTime.Now };
            // Only these roots are added. The institution, session, faculty, bank and vendors
            // enter through navigation properties. Both accounts share one Bank instance, so only
            // one bank row is written.
            db.AddRange(Bursar, Department, Level, Programme, Collection, Split, ApiAccess, PrimaryAccount);
            // This first save sets the ids of Level, Programme and Department before the detail
            // below copies them as plain foreign keys.
            db.SaveChanges();
            db.AddRange(new CollectionDetail { CollectionId = Collection.Id, LevelId = Level.Id, ProgrammeId = Programme.Id, InstitutionDepartmentId = Department.Id, Amount = 10000 },
                new CollectionPlatform { CollectionId = Collection.Id, PaymentGateway = Gateway });
            db.SaveChanges();
        }

        /// <summary>
        /// Builds a portal request for the seeded level and programme. A department of 0 or less
        /// picks the seeded department; ReportTests, for example, passes 0 for its first invoice.
        /// </summary>
        public PortalPaymentRequestDTO Student(string invoice, long department) => new()
        {
            InvoiceNumber = invoice, FirstName = "A", LastName = "B", Email = "a@b.example", MatricNumber = "M", LevelId = Level.Id, ProgrammeId = Programme.Id, InstitutionDepartmentId = department > 0 ? department : Department.Id
        };

        /// <summary>
        /// Each call creates a new vendor for the institution. The subaccount code is ACCT_ plus
        /// the account number, for example ACCT_1000pay.
        /// </summary>
        private VendorBankDetail Account(bool primary, string number) => new VendorBankDetail
        {
            Vendor = new Vendor { InstitutionId = Institution.Id, Name = primary ? "School Account" : "Sports Club", IsPrimary = primary },
            Bank = Bank,
            AccountNumber = number,
            AccountName = primary ? "School Account" : "Sports Club",
            SubAccountCode = "ACCT_" + number
        };
    }
}
