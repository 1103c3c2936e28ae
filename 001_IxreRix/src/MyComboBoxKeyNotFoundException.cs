/*
 * Exception whose message is either supplied by the caller or a default text saying that a key
 * does not match any key in a collection.
 */
using System;

namespace IxreRix
{
    public class MyComboBoxKeyNotFoundException : Exception
    {
        public MyComboBoxKeyNotFoundException(string message)
            : base(message) { }

        //The default constructor for the standard exceptions.
        public MyComboBoxKeyNotFoundException()
            : base("The key specified for accessing an element in a collection does not match any key in the collection") { }
    }
}
