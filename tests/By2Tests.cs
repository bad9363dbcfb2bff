/*
 * Checks the binary converter form and its TransformerBy2 helper. The form must turn a decimal
 * entry into sixteen bit buttons, let a click on a bit change the decimal value, refuse entries
 * outside 0..65535, and clear its error mark once the entry is valid.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using By2;
using Xunit;

namespace Tests
{
    public class By2Tests
    {
        /// <summary>
        /// The buttons are sorted by Left, so the joined texts read with the most significant bit
        /// first.
        /// </summary>
        static Button[] Digits(Form1 f) =>
            Priv.Get<ButtonsControl>(f, "bC").Controls.OfType<Button>().OrderBy(b => b.Left).ToArray();

        [Fact]
        public void DecimalToBinaryAndBack()
        {
            using (var f = Priv.Shown(new Form1()))
            {
                Assert.True(Priv.Enter(f, "originTxtBox", "300"));
                Priv.Get<Button>(f, "by2Btn").PerformClick();
                // 300 = 256 + 32 + 8 + 4, which is 100101100, padded with zeros to sixteen digits.
                Assert.Equal("0000000100101100", string.Concat(Digits(f).Select(b => b.Text)));

                // The last button is bit 0, so a click on it toggles 300 to 301; the first button
                // is bit 15 and adds 32768.
                Digits(f).Last().PerformClick();
                Assert.Equal("301", Priv.Get<TextBox>(f, "originTxtBox").Text);
                Digits(f).First().PerformClick();
                Assert.Equal((301 + 32768).ToString(), Priv.Get<TextBox>(f, "originTxtBox").Text);
                Priv.Get<Button>(f, "by2Btn").PerformClick();
                Assert.Equal("1000000100101101", string.Concat(Digits(f).Select(b => b.Text)));
            }
        }

        [Theory]
        [InlineData("99999", "99999")]
        [InlineData("abc", "0")]
        public void OutOfRangeOrNonNumericIsRefused(string typed, string left)
        {
            using (var f = Priv.Shown(new Form1()))
            {
                var box = Priv.Get<TextBox>(f, "originTxtBox");
                // 99999 is larger than the 16-bit maximum 65535 and stays in the box, while "abc"
                // is replaced by "0"; both leave an error text.
                Assert.False(Priv.Enter(f, "originTxtBox", typed));
                Assert.Equal(left, box.Text);
                Assert.NotEqual("", Priv.Get<ErrorProvider>(f, "ep").GetError(box));
                // 65535 is the largest accepted value, and accepting it clears the error.
                Assert.True(Priv.Enter(f, "originTxtBox", "65535"));
                Assert.Equal("", Priv.Get<ErrorProvider>(f, "ep").GetError(box));
            }
        }

        [Fact]
        public void ZeroIsTheEmptyList()
        {
            var by2 = new TransformerBy2(16);
            var list = new ArrayList();
            // Zero turns into an empty list, and an empty list reads back as 0.
            by2.To2Go(0, ref list);
            Assert.Empty(list);
            Assert.Equal(0, by2.From2Go(list, 0));
            by2.To2Go(4, ref list);
            // 4 becomes 0, 0, 1, so the list holds the least significant bit first.
            Assert.Equal(new object[] { 0, 0, 1 }, list.ToArray());
        }
    }
}
