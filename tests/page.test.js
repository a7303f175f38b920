// Drives Default.aspx in Chromium against the site served by ../start.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const { chromium } = require('playwright-core');

const url = 'http://127.0.0.1:8080/Mtb/Default.aspx';
const box = '#maskTextBox_txInput', box1 = '#maskTextBox1_txInput';
let site, browser, page;

before(async () => {
  site = spawn(__dirname + '/../start', { stdio: 'ignore' });
  browser = await chromium.launch({ executablePath: '/usr/bin/chromium',
    args: ['--no-sandbox', '--disable-background-networking', '--disable-component-update'] });
  page = await browser.newPage();
  for (let i = 0; ; i++) {
    try { await page.goto(url); break; } catch (e) {
      if (i > 60) throw e;
      await new Promise(r => setTimeout(r, 500));
    }
  }
});

after(async () => {
  await browser.close();
  site.kill();
});

test('the page shows both boxes with their masks and validates them on Submit', async () => {
  await page.goto(url);
  assert.strictEqual(await page.getAttribute(box, 'maxlength'), '10');
  assert.strictEqual(await page.getAttribute(box1, 'maxlength'), '19');
  const tip1 = "Input mask: 'NNNN-NNNN-NNNN-NNNN' (N = Numeric), allowed length: 19";
  assert.strictEqual(await page.getAttribute(box1, 'title'), tip1);
  await page.fill(box, 'ab-12/3456');
  await page.fill(box1, '1234-5678');
  await page.click('#btnSubmit');
  assert.ok(await page.isHidden('#maskTextBox_vrxTxInput'));
  assert.strictEqual(await page.textContent('#maskTextBox1_vrxTxInput'), tip1);
  assert.ok(await page.isVisible('#maskTextBox1_vrxTxInput'));
  await page.fill(box1, '1234-5678-9012-3456');
  await Promise.all([page.waitForNavigation(), page.click('#btnSubmit')]);
  assert.ok(await page.isHidden('#maskTextBox1_vrxTxInput'));
  assert.strictEqual(await page.inputValue(box1), '1234-5678-9012-3456');
  assert.strictEqual(await page.getAttribute(box1, 'title'), tip1);
  assert.match(await page.getAttribute(box, 'title'), /^Input mask: 'AA-NN\/NNNN'/);
});

test('typing puts the separators in place, before and after a postback', async () => {
  await page.goto(url);
  await page.type(box1, '1234567890123456');
  assert.strictEqual(await page.inputValue(box1), '1234-5678-9012-3456');
  await page.type(box, 'ab12');
  assert.strictEqual(await page.inputValue(box), 'ab-12');
  await page.keyboard.press('Backspace');
  await page.keyboard.press('Backspace');
  assert.strictEqual(await page.inputValue(box), 'ab');
  await page.type(box, '123456');
  await Promise.all([page.waitForNavigation(), page.click('#btnSubmit')]);
  await page.fill(box1, '');
  await page.type(box1, '12345');
  assert.strictEqual(await page.inputValue(box1), '1234-5');
});
