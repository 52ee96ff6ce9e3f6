/*
 * Exception for a failed assertion component: the base message is the action's failure text, but
 * Message is overridden to report the creation location instead.
 */
using System;
using UnityEngine;

namespace UnityTest
{
    public class ComponentAssertionException : Exception
    {
        private AssertionComponent assertion;

        public ComponentAssertionException(AssertionComponent assertion)
            : base(assertion.Action.GetFailureMessage())
        {
            this.assertion = assertion;
        }

        public override string Message
        {
            get
            {
                return "Created in " + assertion.GetCreationLocation();
            }
        }
    }
}
