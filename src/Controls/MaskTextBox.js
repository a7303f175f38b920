// The client side of Controls.MaskTextBox: puts the mask's separators in place as the user types.
// The hidden field holds "separator!position|" for each separator, in order, then "|[separators]".
function MaskTextBox(doc, textBoxId, separatorsId) {
  var sep = doc.getElementById(separatorsId).value;
  var last = sep.lastIndexOf("|[");
  var parts = sep.substring(0, last).split("|");
  this.chars = sep.substring(last + 2, sep.length - 1);
  this.separators = [];
  for (var i = 0; i < parts.length; i++) {
    if (parts[i].length > 0)
      this.separators.push({ text: parts[i].charAt(0), pos: parseInt(parts[i].substring(2), 10) });
  }
}

MaskTextBox.prototype.onKeyUp = function (input) {
  // Drop every separator, then put each back once a typed character follows its position.
  var typed = "";
  for (var i = 0; i < input.value.length; i++) {
    if (this.chars.indexOf(input.value.charAt(i)) < 0)
      typed += input.value.charAt(i);
  }
  var text = "", j = 0;
  for (var k = 0; k < this.separators.length; k++) {
    while (text.length < this.separators[k].pos && j < typed.length)
      text += typed.charAt(j++);
    if (text.length == this.separators[k].pos && j < typed.length)
      text += this.separators[k].text;
  }
  text += typed.substring(j);
  // Writing the same value back would undo arrow keys and Backspace.
  if (text != input.value)
    input.value = text;
};

// Text pasted with the mouse gets its separators here.
MaskTextBox.prototype.onBlur = function (input, event) {
  this.onKeyUp(input);
};

MaskTextBox.prototype.setCaretPos = function (input) {
  input.setSelectionRange(input.value.length, input.value.length);
  return true;
};
