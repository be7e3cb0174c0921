/*
 * Wraps a value of type T with a list of rules, and exposes bindable Errors and IsValid that
 * Validate recomputes by running every rule against Value.
 */
using Torretec.Common.Validations.Base;
using System.Collections.Generic;
using System.Linq;

namespace Torretec.Common.Validations
{
    public class ValidatableObject<T> : ExtendedBindableObject, IValidity
    {
        private readonly List<IValidationRule<T>> _validations;
        private List<string> _errors;
        private T _value;
        private bool _isValid;

        public List<IValidationRule<T>> Validations { get { return _validations; } }

        public List<string> Errors
        {
            get { return _errors; }
            set
            {
                if (Equals(_errors, value))
                    return;
                _errors = value;
                OnPropertyChanged();
                RaisePropertyChanged(() => Errors);
            }
        }

        public T Value
        {
            get { return _value; }
            set
            {
                if (Equals(_value, value))
                    return;
                _value = value;
                OnPropertyChanged();
                RaisePropertyChanged(() => Value);
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                if (_isValid == value)
                    return;
                _isValid = value;
                OnPropertyChanged();
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// IsValid starts true, so the object reports valid until Validate first finds a failing
        /// rule.
        /// </summary>
        public ValidatableObject()
        {
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
        }

        public bool Validate()
        {
            // The old list is emptied in place before a new one replaces it, and because the
            // setter compares references, the new list always raises a change notification.
            Errors.Clear();
            // The query is lazy and runs at ToList, checking rules in list order. With a required
            // rule and an email rule on an empty Value, both messages are collected and IsValid
            // becomes false.
            IEnumerable<string> errors = _validations
              .Where(v => !v.Check(Value))
              .Select(v => v.ValidationMessage);

            Errors = errors.ToList();
            IsValid = !Errors.Any();

            return this.IsValid;
        }
    }
}
