/*
 * Pins the text and date helpers to exact example outputs. The text facts cover Vietnamese round
 * trips between Unicode and the legacy encodings, padding, trimming, name splitting, and template
 * filling from dictionaries and DataSets. The date facts cover parsing, checking, arithmetic and
 * formatting in day-first and year-first order, including invalid days, early years and dates with
 * a time part.
 */
using System.Collections.Generic;
using System.Data;
using Norvovan.Framework.Utils;
using Xunit;
using Text = Norvovan.Framework.Utils.String;

namespace Tests
{
    public class UtilsTextAndDateTests
    {
        [Fact]
        public void Text_converts_between_unicode_tcvn3_and_caddb()
        {
            const string name = "Nguyễn Thị Hường";
            string tcvn3 = Text.UnicodeToTCVN(name);
            // The legacy encoding must actually change the text; otherwise the round trip below
            // would pass trivially.
            Assert.NotEqual(name, tcvn3);
            Assert.True(Text.IsTCVN3(tcvn3));
            Assert.Equal(name, Text.TCVNToUnicode(tcvn3));
            Assert.Equal(name, Text.CADDBToUnicode(Text.UnicodeToCADDB(name)));
            Assert.Equal("Nguyen Thi Huong", Text.ClearHornUnicode(name));
            // With 5 as its method argument, the expected result is the same unaccented text.
            Assert.Equal("Nguyen Thi Huong", Text.UnicodeToTCVN3ByMethod(name, 5));
            // The input puts combining marks after their base letters, such as ê followed by
            // U+0303; the result must be the precomposed form equal to name.
            Assert.Equal(name, Text.UnicodeToUnicodeSimple("Nguy\u00ea\u0303n Thi\u0323 H\u01b0\u01a1\u0300ng"));
        }

        [Fact]
        public void Align_pads_left_right_center_and_justifies()
        {
            // Left alignment drops the outer spaces first, so " ab " becomes "ab" padded to 5.
            Assert.Equal("ab   ", Text.Align(" ab ", LISAlignType.LISLeft, 5));
            Assert.Equal("   ab", Text.Align("ab", LISAlignType.LISRight, 5));
            // Centring 2 characters in 5 leaves 3 spaces, with the odd one on the right.
            Assert.Equal(" ab  ", Text.Align("ab", LISAlignType.LISCenter, 5));
            // Justify spreads 3 letters over 7: the 4 spare spaces split evenly between the 2
            // gaps.
            Assert.Equal("a  b  c", Text.Align("abc", LISAlignType.LISJustify, 7));
            // A width smaller than the text leaves the text whole.
            Assert.Equal("abcdef", Text.Align("abcdef", LISAlignType.LISLeft, 3));
        }

        [Fact]
        public void Numbers_take_the_given_decimal_symbol_under_any_culture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // The culture is switched and then restored in finally, so later tests keep the
                // runner's culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("vi-VN");
                // 1.5 with 2 decimals and ',' as the symbol must give "1,50".
                Assert.Equal("1,50", Text.DinhDangSoIn(1.5, 2, ','));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void Names_split_and_texts_trim()
        {
            string last = null, first = null;
            Text.NameSplit("Nguyễn Văn An", ref last, ref first);
            Assert.Equal("An", first);
            // The family and middle names keep the trailing space that stood before the given
            // name.
            Assert.Equal("Nguyễn Văn ", last);
            Assert.Equal("abc", Text.TrimLength("abcdef", 3));
            // Cuts the text into pieces of 3 with a shorter last piece: 7 characters give 3, 3 and
            // 1.
            Assert.Equal(new List<string> { "abc", "def", "g" }, Text.TrimLength2("abcdefg", 3));
            Assert.Equal("Hà Nội", Text.trimStartTinh("Thành phố Hà Nội"));
            // Only the prefix word is removed, so the leading space stays, unlike in
            // trimStartTinh's result.
            Assert.Equal(" Ba Vì", Text.trimStartHuyen("Huyện Ba Vì"));
            Assert.Equal("hà Nội", Text.lowercaseFirstLetter("Hà Nội"));
        }

        [Fact]
        public void Razor_fill_replaces_fields_and_repeats_table_rows()
        {
            Assert.Equal("Số 12 ngày 01/02", Text.GetContentRazorExpressionByDataSeed("Số @so ngày @ngay", new Dictionary<string, string> { { "so", "12" }, { "ngay", "01/02" } }));
            var table = new DataTable("quyetdinh");
            table.Columns.Add("so");
            table.Rows.Add("1");
            table.Rows.Add("2");
            var data = new DataSet();
            data.Tables.Add(table);
            // @foreach(quyetdinh) repeats its braced body once per row of the table with that
            // name, filling @so from each row.
            string filled = Text.GetContentRazorExpressionByTablesDataSeed("QĐ: @foreach(quyetdinh){[@so]}", data);
            Assert.Contains("[1]", filled);
            Assert.Contains("[2]", filled);
            Assert.DoesNotContain("@foreach", filled);
        }

        [Fact]
        public void Dates_parse_check_and_format()
        {
            Assert.True(Date.isDate("05/03/2010"));
            Assert.True(Date.isDate("2010/03/05", LISDateType.LISDateYMD));
            // February 31 is rejected here, and so are the dash separator and the 1899 year below.
            Assert.False(Date.isDate("31/02/2010"));
            Assert.False(Date.isDate("05-03-2010"));
            Assert.False(Date.isDate("05/03/1899"));
            Assert.Equal(new System.DateTime(2010, 3, 5), Date.toDate("05/03/2010"));
            Assert.Equal(new System.DateTime(2010, 3, 5, 10, 20, 0), Date.toLongDate("05/03/2010 10:20"));
            // Without a time part, toLongDate gives DateTime.MinValue rather than the date.
            Assert.Equal(System.DateTime.MinValue, Date.toLongDate("05/03/2010"));
            Assert.Equal("2010/03/05", Date.toString(new System.DateTime(2010, 3, 5), LISDateType.LISDateYMD));
            // One month after January 31, 2012 clamps to the leap-year February 29.
            Assert.Equal("29/02/2012", Date.addMonth("31/01/2012", 1));
            Assert.Equal("2010", Date.getYear("05/03/2010"));
            // Unpadded day and month parts are accepted and returned as written.
            Assert.Equal("2010", Date.getYear("5/3/2010"));
            Assert.Equal("3", Date.getMonth("5/3/2010"));
            Assert.Equal("5", Date.getDay("2010/3/5", LISDateType.LISDateYMD));
            // getDay keeps the input's zero padding and ignores the time part.
            Assert.Equal("05", Date.getDay("05/03/2010 10:20"));
            Assert.Null(Date.addDay("xx", 1));
            // The gap crosses midnight and a month end: 23:00 to 01:00 the next day is 2 hours.
            Assert.Equal("2 giờ 0 phút 0 giây", Date.TimeGap(new System.DateTime(2010, 1, 31, 23, 0, 0), new System.DateTime(2010, 2, 1, 1, 0, 0)));
        }
    }
}
