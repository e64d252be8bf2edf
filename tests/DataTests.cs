/*
 * Unit tests for the mapper data classes. They check the presence rules, supplies rules and text
 * of AlertTableData, and the text of SuppliesStatusData before and after its optional fields are
 * set. They also check the XML shape that the mapper registry deserializes from.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Com.HP.HPXML;
using Com.HP.HPXML.Mapper;
using Xunit;

namespace Tests
{
    public class DataTests
    {
        [Fact]
        public void AlertTableDataPresenceSuppliesAndText()
        {
            // The expected text joins ID, severity, category and detail with single spaces; the
            // trailing 1 does not appear in it.
            AlertTableData low = new AlertTableData(UiElementMapper.UiProductStatusAlertID.cartridgeLow,
                UiElementMapper.UiAlertSeverity.warning, UiElementMapper.UiAlertDetailsCategory.markerColor, "cyan", 1);

            Assert.True(low.isAlertPresent());
            Assert.True(low.isSuppliesRelated());
            Assert.Equal("cartridgeLow warning markerColor cyan", low.ToString());
        }

        [Fact]
        public void AlertTableDataRulesForUnsetAndNonSupplyAlerts()
        {
            AlertTableData empty = new AlertTableData();
            // notSet counts as absent even with a severity, and its text is expected to be empty.
            AlertTableData noId = new AlertTableData(UiElementMapper.UiProductStatusAlertID.notSet, UiElementMapper.UiAlertSeverity.error, 1);
            AlertTableData jam = new AlertTableData(UiElementMapper.UiProductStatusAlertID.jamInPrinter,
                UiElementMapper.UiAlertSeverity.error, UiElementMapper.UiAlertDetailsCategory.markerColor, null, 1);
            AlertTableData lowNoDetails = new AlertTableData(UiElementMapper.UiProductStatusAlertID.cartridgeLow, UiElementMapper.UiAlertSeverity.warning, 1);
            AlertTableData lowTray = new AlertTableData(UiElementMapper.UiProductStatusAlertID.cartridgeLow,
                UiElementMapper.UiAlertSeverity.warning, UiElementMapper.UiAlertDetailsCategory.inputBin, "tray1", 1);

            Assert.False(empty.isAlertPresent());
            Assert.False(noId.isAlertPresent());
            Assert.Equal(string.Empty, noId.ToString());
            // With a null detail the text ends at the category, with no trailing space.
            Assert.Equal("jamInPrinter error markerColor", jam.ToString());
            Assert.False(jam.isSuppliesRelated());
            // The cartridgeLow ID that passed in the first test fails here without details or with
            // inputBin details, so the ID alone does not decide the rule.
            Assert.False(lowNoDetails.isSuppliesRelated());
            Assert.False(lowTray.isSuppliesRelated());
        }

        [Fact]
        public void SuppliesStatusDataTextListsOnlySetValuesInOrder()
        {
            SuppliesStatusData data = new SuppliesStatusData(UiElementMapper.UiConsumableLabelCodes.cyan,
                UiElementMapper.UiConsumablesAuthorizationState.ok, UiElementMapper.UiConsumablesMeasuredQuantityState.low,
                UiElementMapper.UiConsumablesBrandOptions.HP, UiElementMapper.UiConsumableStateAction.none);
            // With no optional fields set, only the part number label is expected, and it is left
            // empty.
            Assert.Equal("cyan details: Part number: ", data.DetailsToString());

            DateTime installed = new DateTime(2026, 1, 2);
            data.partNumber = "P-100";
            data.pagesRemaining = 500;
            data.installDate = installed;
            data.percentRemaining = 40;

            Assert.Equal("cyan: State: ok, Measured qty: low, Brand: HP, Action: none", data.ToString());
            // Labels come in a fixed order (part number, percent, pages, date), not the order they
            // were set above; the date uses the current culture's short form.
            Assert.Equal("cyan details: Part number: P-100, Percent remaining: 40, Pages remaining: 500, Install date: "
                + installed.ToShortDateString(), data.DetailsToString());
        }

        [Fact]
        public void MapperRegistryDeserializes()
        {
            // Here name, assembly and dataModel are attributes and ClassName is a child element.
            string xml = "<UiElementMapperClasses>"
                + "<UiElementMapperClass name=\"DeviceStatus\" assembly=\"Product.Mappers\" dataModel=\"LEDM\">"
                + "<ClassName>Product.Mappers.DeviceStatusMapper</ClassName></UiElementMapperClass>"
                + "</UiElementMapperClasses>";

            UiElementMapperClasses registry = (UiElementMapperClasses)new XmlSerializer(typeof(UiElementMapperClasses)).Deserialize(new StringReader(xml));

            UiElementMapperClass entry = Assert.Single(registry.UiElementMapperClass);
            Assert.Equal("DeviceStatus", entry.name);
            Assert.Equal("Product.Mappers", entry.assembly);
            Assert.Equal("Product.Mappers.DeviceStatusMapper", entry.ClassName);
            Assert.Equal(UiElementMapperClassDataModel.LEDM, entry.dataModel);
        }
    }
}
