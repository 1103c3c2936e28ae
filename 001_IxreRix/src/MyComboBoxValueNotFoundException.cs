/*
 * Exception whose message is either supplied by the caller or a default text saying that a value
 * does not match any value in a collection.
 */
using System;

namespace IxreRix
{
    public class MyComboBoxValueNotFoundException : Exception
    {
        public MyComboBoxValueNotFoundException(string message)
            : base(message) { }

        //The default constructor for the standard exceptions.
        public MyComboBoxValueNotFoundException()
            : base("The value specified for accessing an element in a collection does not match any value in the collection") { }
    }
}
