/*
 * Asks a question under a title and returns the answer as a boolean.
 */
namespace Zwerchfell.Services
{
    public interface IConfirmation
    {
        bool Ask(string question, string title);
    }
}
