/*
 * Lets subclasses raise property-change notifications by passing a lambda such as () => Value
 * instead of a string, taking the name from the lambda's member access.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Xamarin.Forms;

namespace Torretec.Common.Validations.Base
{
    public abstract class ExtendedBindableObject : BindableObject
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)

        {





            var name = GetMemberInfo(property).Name;

            OnPropertyChanged(name);

        }





        private MemberInfo GetMemberInfo(Expression expression)

        {

            var lambda = (LambdaExpression)expression;



            // A conversion wrapper, which appears when the member is converted to T, is peeled off
            // first, and a lambda whose body isn't a member access throws InvalidCastException.
            var memberExpression = (MemberExpression)((lambda.Body is UnaryExpression)

                ? ((UnaryExpression)lambda.Body).Operand

                : lambda.Body);





            return memberExpression.Member;

        }

    }

}
