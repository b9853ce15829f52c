// Client-side lists and form posts of the Xzteco pages.
const sexes = ['未知', '男', '女'];

// Fills the table body with one row per item of the JSON list at its data-url.
function fill(id, row) {
    const body = document.getElementById(id);
    fetch(body.dataset.url).then(r => r.json()).then(items => {
        for (const item of items) {
            const tr = body.insertRow();
            for (const cell of row(item)) tr.insertCell().append(cell ?? '');
        }
    });
}

function element(tag, props) {
    return Object.assign(document.createElement(tag), props);
}

addEventListener('DOMContentLoaded', () => {
    // A form with data-back posts with fetch and, on 204, goes back to that page.
    for (const form of document.querySelectorAll('form[data-back]')) {
        form.onsubmit = e => {
            e.preventDefault();
            fetch(form.action, { method: 'POST', body: new FormData(form) })
                .then(r => { if (r.status == 204) location = form.dataset.back; });
        };
    }
    // An element with data-load shows the page at that address inside it, with its scripts.
    for (const part of document.querySelectorAll('[data-load]')) {
        fetch(part.dataset.load).then(r => r.text())
            .then(html => part.append(document.createRange().createContextualFragment(html)));
    }
});
