/*
 * Method-only attribute that holds one permission string, read back through Permission after
 * construction.
 */
namespace ValdaTor.Api.MidddleWares
{

    [AttributeUsage(AttributeTargets.Method)]
    public class AuthorizeApiAttribute : Attribute
    {
        public AuthorizeApiAttribute(string permission)
        {
            Permission = permission;
        }

        public string Permission { get; }
    }
}
