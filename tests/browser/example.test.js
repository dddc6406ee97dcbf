// The browser side of the jobs, on the example's page: starts the example on a free port of
// 127.0.0.1, drives Debian's chromium through playwright-core, and stops the example after.
const { test, before, after } = require('node:test');
const assert = require('node:assert');
const { spawn } = require('node:child_process');
const net = require('node:net');
const path = require('node:path');
const { chromium } = require('playwright-core');

let server;
let browser;
let baseUrl;

function freePort() {
    return new Promise((resolve, reject) => {
        const probe = net.createServer();
        probe.on('error', reject);
        probe.listen(0, '127.0.0.1', () => {
            const { port } = probe.address();
            probe.close(() => resolve(port));
        });
    });
}

async function waitForExample() {
    for (let tries = 0; tries < 600; tries++) {
        try {
            if ((await fetch(baseUrl)).ok) {
                return;
            }
        } catch {
            // Not listening yet.
        }
        await new Promise(resolve => setTimeout(resolve, 500));
    }
    throw new Error('The example did not start.');
}

async function openExample() {
    const page = await browser.newPage();
    await page.goto(baseUrl);
    // The page is ready once the click-toggled tooltips have taken their settings.
    await page.waitForFunction(() => ['city', 'actions'].every(id =>
        (document.getElementById(id)?._tippy ?? document.getElementById(id)?.parentElement._tippy)?.props.hideOnClick === 'toggle'));
    return page;
}

before(async () => {
    baseUrl = `http://127.0.0.1:${await freePort()}`;
    server = spawn('dotnet', ['run', '--project', path.join(__dirname, '..', '..', 'example'), '--urls', baseUrl], { detached: true, stdio: 'ignore' });
    await waitForExample();
    browser = await chromium.launch({
        executablePath: '/usr/bin/chromium',
        args: ['--no-sandbox', '--disable-gpu', '--disable-background-networking']
    });
}, { timeout: 600000 });

after(async () => {
    await browser?.close();
    if (server) {
        process.kill(-server.pid, 'SIGTERM');
    }
});

test('hovering STButton shows its tooltip text', async () => {
    const page = await openExample();

    await page.hover('#tooltip-button');

    await page.locator('.tippy-box', { hasText: 'Clicked 0 times' }).waitFor();
});

test('quick hovers over STButton leave its tooltip hidden and still', async () => {
    const page = await openExample();

    // Three hovers shorter than a round trip to the server, counting every show the tooltip gets.
    await page.evaluate(async () => {
        const tooltip = document.getElementById('tooltip-button')._tippy;
        const show = tooltip.show;
        window.shows = 0;
        tooltip.show = () => { window.shows++; show(); };
        for (let hover = 0; hover < 3; hover++) {
            tooltip.reference.dispatchEvent(new MouseEvent('mouseenter'));
            await new Promise(resolve => setTimeout(resolve));
            tooltip.reference.dispatchEvent(new MouseEvent('mouseleave'));
        }
    });
    await page.waitForTimeout(1000);

    assert.equal(await page.evaluate(() => window.shows), 3);
    assert.equal(await page.locator('.tippy-box', { hasText: 'Clicked' }).count(), 0);
});

test('STSingleDropdown opens as wide as its field, filters, selects, closes and opens again over the selection', async () => {
    const page = await openExample();

    await page.click('#city');
    const filter = page.locator('input[placeholder=Filter]');
    await filter.waitFor();
    // The menu takes the field's width once the browser has reported it.
    await page.waitForFunction(() => document.getElementById('city')._tippy.popper.offsetWidth === document.getElementById('city').offsetWidth);
    await filter.pressSequentially('ham');
    await page.waitForFunction(() => document.querySelectorAll('.st-singledropdown-menu-item').length === 1);
    assert.deepEqual(await page.locator('.st-singledropdown-menu-item').allTextContents(), ['Hamburg']);
    await page.click('.st-singledropdown-menu-item');

    await filter.waitFor({ state: 'hidden' });
    await page.locator('#city', { hasText: 'Hamburg' }).waitFor();

    // The clear button is only as wide as its icon, so a click in the middle of the field opens
    // the menu and keeps the selection.
    const widths = await page.evaluate(() => [
        document.querySelector('#city .st-singledropdown-input-selectedvalue-button').offsetWidth,
        document.getElementById('city').offsetWidth]);
    assert.ok(widths[0] < widths[1], `clear button ${widths[0]}px, field ${widths[1]}px`);
    await page.click('#city');
    await filter.waitFor();
    await page.locator('#city .fa-chevron-up').waitFor({ state: 'attached' });
    assert.equal(await page.locator('#city', { hasText: 'Hamburg' }).count(), 1);
});

test('STButtonDropdown opens on a click and closes on the next', async () => {
    const page = await openExample();

    await page.click('#actions');
    await page.getByText('Paste').waitFor();
    // The menu is as wide as the button once the server has seen it open.
    await page.waitForFunction(() => document.getElementById('actions').parentElement._tippy.popper.style.minWidth !== '');
    await page.click('#actions');

    await page.getByText('Paste').waitFor({ state: 'hidden' });
});

test('STDropdown opens on focus and the arrow keys with Enter select', async () => {
    const page = await openExample();

    await page.focus('.dropdown-wrapper');
    await page.locator('#scroll-target-0').waitFor();
    await page.keyboard.press('ArrowDown');
    await page.keyboard.press('ArrowDown');
    await page.keyboard.press('Enter');

    await page.locator('#scroll-target-0').waitFor({ state: 'hidden' });
    await page.locator('#fruit', { hasText: 'Banana' }).waitFor();
});

test('a mouse click on an STDropdown option selects it and closes the menu', async () => {
    const page = await openExample();

    await page.click('#fruit');
    await page.locator('#scroll-target-2').waitFor();
    await page.click('#scroll-target-2');

    await page.locator('#fruit', { hasText: 'Cherry' }).waitFor();
    await page.waitForTimeout(1000);
    assert.ok(!(await page.locator('#scroll-target-2').isVisible()));
});

test('a stroke drawn on STSignaturePad shows, and the button clears it', async () => {
    const page = await openExample();
    const canvas = page.locator('canvas');
    const blank = await canvas.evaluate(element => element.toDataURL());
    const box = await canvas.boundingBox();

    await page.mouse.move(box.x + 20, box.y + 20);
    await page.mouse.down();
    await page.mouse.move(box.x + 200, box.y + 100, { steps: 10 });
    await page.mouse.up();
    assert.ok(await canvas.evaluate((element, blank) => element.toDataURL() !== blank, blank));
    await page.getByText('Zurücksetzen').click();

    await page.waitForFunction(blank => document.querySelector('canvas').toDataURL() === blank, blank);
});
