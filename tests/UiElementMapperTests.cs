/*
 * Checks UiElementMapper's helpers through TestMapper, using StringMap.txt embedded in the test
 * assembly. From the assertions, that file maps ready to Ready, low to Low, LOW to Very low and
 * ready again to Ready to print. The list form of the map keeps every entry, and the collection
 * form folds keys by case. The rest cover forward and reverse string lookups, building enumeration
 * item lists, parsing enum names, and growing arrays one slot at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Com.HP.HPXML.Mapper;
using Xunit;

namespace Tests
{
    public class UiElementMapperTests
    {
        private readonly TestMapper _mapper = new TestMapper();

        [Fact]
        public void LoadStringMapListSkipsCommentsAndKeepsDuplicatesInOrder()
        {
            List<KeyValuePair<string, string>> map = _mapper.LoadList("StringMap.txt");

            // The list keeps every entry in file order, including the repeated "ready" and both
            // spellings of low.
            Assert.Equal(new[] { "ready", "low", "LOW", "ready" }, map.ConvertAll(e => e.Key));
            Assert.Equal(new[] { "Ready", "Low", "Very low", "Ready to print" }, map.ConvertAll(e => e.Value));
        }

        [Fact]
        public void LoadStringMapCollectionKeepsLastValueAndIgnoresKeyCase()
        {
            NameValueCollection map = _mapper.LoadCollection("StringMap.txt");

            // Keys match without regard to case, so four entries fold into two keys, and the last
            // value read wins for each key.
            Assert.Equal(2, map.Count);
            Assert.Equal("Ready to print", map["READY"]);
            Assert.Equal("Very low", map["low"]);
        }

        [Fact]
        public void LoadStringMapOfMissingResourceGivesAnEmptyMap()
        {
            // A missing resource gives an empty map, not null and not an exception.
            Assert.Empty(_mapper.LoadList("Missing.txt"));
            Assert.Empty(_mapper.LoadCollection("Missing.txt"));
        }

        [Fact]
        public void GetMappedStringAndItsReverse()
        {
            NameValueCollection map = _mapper.LoadCollection("StringMap.txt");

            // The lookup ignores case, so "Low" finds the key low, whose last value is "Very low".
            Assert.Equal("Very low", _mapper.Mapped("Low", map));
            // An unknown input gives a readable message instead of null.
            Assert.Equal("String foo not available in String Map", _mapper.Mapped("foo", map));
            Assert.Null(_mapper.Mapped(null, map));
            Assert.Equal("low", _mapper.ReverseMapped("Very low", map));
            // The reverse lookup matches values with case, so "very low" finds nothing.
            Assert.Null(_mapper.ReverseMapped("very low", map));
        }

        [Fact]
        public void GetMappedEnumerationListFromList()
        {
            List<KeyValuePair<string, string>> map = _mapper.LoadList("StringMap.txt");

            // Every list entry whose key matches counts, so "ready" yields two items and "unknown"
            // yields one placeholder item.
            List<EnumerationListItem> items = _mapper.MappedList(new[] { "ready", "unknown" }, map);

            Assert.Equal(new[] { "Ready", "Ready to print", "Entry unknown not available in String Map" },
                items.ConvertAll(i => i.itemString));
            // itemData keeps the input string, not the mapped text.
            Assert.Equal(new[] { "ready", "ready", "unknown" }, items.ConvertAll(i => i.itemData));
            Assert.True(items[0].localize);
            Assert.Null(_mapper.MappedList(null, map));
            // Both null and empty input give null, not an empty list.
            Assert.Null(_mapper.MappedList(new string[0], map));
        }

        [Fact]
        public void GetMappedEnumerationListFromCollectionTakesEnumValues()
        {
            NameValueCollection map = _mapper.LoadCollection("StringMap.txt");
            // Enum values are looked up by their names, so ready hits the collection and
            // jamInPrinter does not.
            UiElementMapper.UiStatusCategory[] input = { UiElementMapper.UiStatusCategory.ready, UiElementMapper.UiStatusCategory.jamInPrinter };

            ArrayList items = _mapper.MappedList(input, map);

            Assert.Equal(2, items.Count);
            EnumerationListItem ready = (EnumerationListItem)items[0];
            EnumerationListItem jam = (EnumerationListItem)items[1];
            Assert.Equal("Ready to print", ready.itemString);
            Assert.Equal("ready", ready.itemData);
            Assert.False(ready.localize);
            Assert.Equal("Entry jamInPrinter not available in String Map", jam.itemString);
            // An empty enum array also gives null.
            Assert.Null(_mapper.MappedList(new UiElementMapper.UiContrast[0], map));
        }

        [Fact]
        public void GetRawEnumerationListUsesNamesForBothStrings()
        {
            // Without a map, the enum name becomes both the display text and the data.
            ArrayList items = TestMapper.RawList(new[] { UiElementMapper.UiContrast.normal });

            EnumerationListItem item = (EnumerationListItem)Assert.Single(items);
            Assert.Equal("normal", item.itemString);
            Assert.Equal("normal", item.itemData);
            Assert.Null(TestMapper.RawList(null));
        }

        [Fact]
        public void GetEnumerationParsesNamesAndRejectsUnknownOnes()
        {
            Assert.Equal(UiElementMapper.UiStatusCategory.jamInPrinter,
                _mapper.Enumeration("jamInPrinter", typeof(UiElementMapper.UiStatusCategory)));
            // An unknown name throws ArgumentException instead of giving a default value.
            Assert.Throws<ArgumentException>(() => _mapper.Enumeration("noSuchStatus", typeof(UiElementMapper.UiStatusCategory)));
        }

        [Fact]
        public void GrowArrayByOneThenAddEntryToEnd()
        {
            Array array = null;
            _mapper.Grow(ref array, typeof(string));
            _mapper.AddToEnd(ref array, "first");
            _mapper.Grow(ref array, typeof(string));
            _mapper.AddToEnd(ref array, "second");

            // Each Grow then AddToEnd pair adds exactly one element, so AddToEnd fills the slot
            // Grow made, and Grow on null creates the first slot of the given type.
            Assert.Equal(new[] { "first", "second" }, (string[])array);
        }
    }
}
