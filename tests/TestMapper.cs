/*
 * Subclasses UiElementMapper with a null base argument, so tests can call its protected helpers
 * through public wrappers. The wrappers only forward, and they fix the flags the tests rely on.
 * LoadList passes true to get an ordered list of pairs, while LoadCollection leaves the flag out
 * to get a NameValueCollection. The two MappedList overloads pass true and false as the localize
 * value given to each item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Com.HP.HPXML.Mapper;

namespace Tests
{
    /// <summary>
    /// A product mapper as a caller would write one, opening the protected helpers to the tests.
    /// </summary>
    public class TestMapper : UiElementMapper
    {
        /// <summary>
        /// This is the simple name of the test assembly, passed as the assembly that holds the map
        /// resources such as StringMap.txt.
        /// </summary>
        public static readonly string AssemblyName = typeof(TestMapper).Assembly.GetName().Name;

        public TestMapper()
            : base(null)
        {
        }

        public List<KeyValuePair<string, string>> LoadList(string pathName)
        {
            return LoadStringMap(AssemblyName, pathName, true);
        }

        public NameValueCollection LoadCollection(string pathName)
        {
            return LoadStringMap(AssemblyName, pathName);
        }

        public string Mapped(string input, NameValueCollection map)
        {
            return GetMappedString(input, map);
        }

        public string ReverseMapped(string input, NameValueCollection map)
        {
            return GetReverseMappedString(input, map);
        }

        public object Enumeration(string value, Type type)
        {
            return GetEnumeration(value, type);
        }

        public List<EnumerationListItem> MappedList(Array input, List<KeyValuePair<string, string>> map)
        {
            // true is the flag the tests see as localize set on every item.
            return GetMappedEnumerationList(input, map, true);
        }

        public ArrayList MappedList(Array input, NameValueCollection map)
        {
            // false makes every item's localize value false.
            return GetMappedEnumerationList(input, map, false);
        }

        public static ArrayList RawList(Array input)
        {
            return GetRawEnumerationList(input);
        }

        /// <summary>
        /// The array is passed by reference because the helper replaces it with a new, larger
        /// array.
        /// </summary>
        public void Grow(ref Array array, Type type)
        {
            GrowArrayByOne(ref array, type);
        }

        public void AddToEnd(ref Array array, object item)
        {
            AddEntryToEndOfArray(ref array, item);
        }
    }
}
