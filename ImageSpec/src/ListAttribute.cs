/*
 * Carries a string array, given at construction, in the public _lst field.
 */
using System;


namespace ImageSpec
{

    public class ListAttribute : Attribute
    {
        public string[] _lst = null;

        public ListAttribute(string[] lst)
        { _lst = lst; }
    }
}
