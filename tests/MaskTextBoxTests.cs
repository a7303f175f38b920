/*
 * Tests for MaskTextBox, using a subclass that creates the three child controls so it can run
 * without a page. Each test calls Initialize with a mask, and sometimes an override. It then
 * checks the separator string, validation pattern, validator state, length limit or tooltip that
 * result.
 */
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Xunit;

namespace Mtb.Tests {
  // The control with the three child controls that MaskTextBox.ascx would create.
  public class Box : Controls.MaskTextBox {
    public Box() {
      // The tests read these fields through the properties below after Initialize, so they must
      // exist before the first call.
      txInput = new TextBox();
      hdSep = new HtmlInputHidden();
      vrxTxInput = new RegularExpressionValidator();
    }
    public TextBox Input { get { return txInput; } }
    public RegularExpressionValidator Validator { get { return vrxTxInput; } }
  }

  public class MaskTextBoxTests {
    [Fact]
    public void MaskWithTwoKindsOfSeparator() {
      Box box = new Box();
      box.Initialize("AA-NN/NNNN");
      // In "AA-NN/NNNN", '-' sits at index 2 and '/' at index 5; the last group lists both
      // separators.
      Assert.Equal("-!2|/!5||[-/]", box.Separators);
      // A becomes \w, N becomes \d, separators stay literal, and the pattern is anchored.
      Assert.Equal(@"^\w\w-\d\d/\d\d\d\d$", box.ValidationRegEx);
      box.Initialize("(NNN) NNN.NNNN");
      Assert.Matches(box.ValidationRegEx, "(123) 456.7890");
      // The dot is escaped, so 'x' cannot stand in for it.
      Assert.DoesNotMatch(box.ValidationRegEx, "(123) 456x7890");
    }

    [Fact]
    public void ValidationOverrideAndSwitch() {
      Box box = new Box();
      box.Initialize("NNN", "^[0-9]{3}$");
      Assert.Equal("^[0-9]{3}$", box.ValidationRegEx);
      Assert.True(box.Validator.Enabled);
      box = new Box();
      // An empty override falls back to the pattern built from the mask.
      box.Initialize("NNN", "");
      Assert.Equal(@"^\d\d\d$", box.ValidationRegEx);
      box = new Box();
      // Passing false disables the validator and leaves the pattern empty.
      box.Initialize("NNN", false);
      Assert.False(box.Validator.Enabled);
      Assert.Equal("", box.ValidationRegEx);
    }

    [Fact]
    public void TooltipAndLength() {
      Box box = new Box();
      box.Initialize("NN-AA");
      // The parameterless call applies the stored mask; MaxLength counts separators too, so
      // "NN-AA" gives 5.
      box.Initialize();
      Assert.Equal(5, box.Input.MaxLength);
      Assert.Equal("Input mask: 'NN-AA' (N = Numeric A = Alphanumeric), allowed length: 5", box.Input.ToolTip);
      Assert.Equal(box.Input.ToolTip, box.Validator.ErrorMessage);
      // A mask of separators only gives an error tooltip.
      box.Initialize("--");
      box.Initialize();
      Assert.Equal("Error: Define the define input mask with N and A...", box.Input.ToolTip);
      box.Initialize("");
      box.Initialize();
      Assert.Equal("Error: allowed length is 0", box.Input.ToolTip);
    }
  }
}
