// The pages open their dialogs with showModalDialog, which browsers of today no longer have:
// open the page in a new window instead, or go to it where pop-ups are blocked.
if (!window.showModalDialog) window.showModalDialog = function (url) { if (!window.open(url)) location.href = url; };
