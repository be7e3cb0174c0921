/*
 * A rule checks a value of T and holds its failure message.
 */
namespace Torretec.Common.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }

    public interface IValidity
    {
    }
}
