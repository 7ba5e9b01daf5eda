/*
 * Runs every subscriber of a bool delegate and combines their answers with AND or OR.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleLia.Helpers
{
    public static class BoolDelegateExtensions
    {
        /// <summary>
        /// The delegate must be non-null, because its invocation list is read directly.
        /// </summary>
        public static bool InvokeAllMembers(this BoolDelegate p_delegate, BoolDelegateOperation p_operation = BoolDelegateOperation.AND)
        {
            return Combine(p_delegate.GetInvocationList().Select(x => ((BoolDelegate)x)()), p_operation);
        }

        public static bool InvokeAllMembers<T>(this BoolDelegate<T> p_delegate, BoolDelegateOperation p_operation, T p_value)
        {
            return Combine(p_delegate.GetInvocationList().Select(x => ((BoolDelegate<T>)x)(p_value)), p_operation);
        }

        private static bool Combine(IEnumerable<bool> p_answers, BoolDelegateOperation p_operation)
        {
            // ToArray invokes every member before combining, so none are skipped; for example,
            // true, false, true gives false under AND and true under any other operation.
            bool[] answers = p_answers.ToArray();
            return p_operation == BoolDelegateOperation.AND ? answers.All(x => x) : answers.Any(x => x);
        }
    }
}
