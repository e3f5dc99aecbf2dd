// Runs the pages' own scripts as a browser without showModalDialog would (AdminTests):
//   node dialogs.js <web root> <caller page> <button id> <dialog page>...
// For each dialog page: clicks the button on the caller page, loads the dialog page in the window
// that the click opened, and prints the caller's fields txttopbh|txttopname.
const vm = require('vm'), fs = require('fs'), path = require('path');
const [web, callerFile, buttonId, ...dialogFiles] = process.argv.slice(2);

function decode(text) {
    return text.replace(/&#39;/g, "'").replace(/&quot;/g, '"').replace(/&lt;/g, '<').replace(/&gt;/g, '>').replace(/&amp;/g, '&');
}

function load(file, globals) {
    const html = fs.readFileSync(file, 'utf8'), inputs = {};
    for (const [tag] of html.matchAll(/<input[^>]*>/g)) {
        const id = / id="([^"]*)"/.exec(tag), value = / value="([^"]*)"/.exec(tag), onclick = / onclick="([^"]*)"/.exec(tag);
        if (id) inputs[id[1]] = { value: value ? decode(value[1]) : '', onclick: onclick ? decode(onclick[1]) : '' };
    }
    const window = vm.createContext(Object.assign({ document: { getElementById: id => inputs[id] || null }, location: {}, inputs }, globals));
    window.window = window;
    for (const [, attributes, body] of html.matchAll(/<script([^>]*)>([\s\S]*?)<\/script>/gi)) {
        const src = /src=['"]([^'"]*)['"]/.exec(attributes);
        vm.runInContext(src ? fs.readFileSync(path.join(web, src[1]), 'utf8') : body, window);
    }
    return window;
}

const caller = load(callerFile, { open: url => ({ url }) });
const button = caller.inputs[buttonId];
button.click = () => {
    caller.event = { currentTarget: button };
    vm.runInContext('(function () {' + button.onclick + '\n})', caller).call(button);
    caller.event = undefined;
};
for (const file of dialogFiles) {
    button.click();
    load(file, { opener: caller, close: () => {} });
    console.log(caller.inputs.txttopbh.value + '|' + caller.inputs.txttopname.value);
}
