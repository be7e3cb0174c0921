/*
 * Validation rule that asks the server about the trimmed username through the IWebApiComms
 * registered in FreshIOC, and blocks until it answers.
 */
using FreshMvvm;
using Torretec.Interfaces;
using System.Threading.Tasks;

namespace Torretec.Common.Validations
{
    public class UsernameDoesNotExistRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if (value == null) return false;

            var strVal = value as string;

            var _api = FreshIOC.Container.Resolve<IWebApiComms>();
            var apiTask = Task.Factory.StartNew(async () =>
            {
                var result = await _api.GetAsync<bool>("api/user/usernameAvailable?" + strVal.Trim());
                return result;
            });
            // StartNew with an async lambda yields a task of a task, so Result is read twice, and
            // the rule passes on the response's Success flag.
            var response = apiTask.Result.Result.Success;

            return response;
        }
    }
}
