// The pages open their dialogs with showModalDialog, which browsers of today no longer have:
// open the page in a new window instead, or go to it where pop-ups are blocked.
// A caller that reads the dialog's answer (window.returnValue) gets it as showModalDialog's
// return value: when the dialog closes with an answer, the element whose click opened it is
// clicked again, and this time showModalDialog returns the answer at once.
if (!window.showModalDialog) {
    window.showModalDialog = function (url) {
        var answer = window.dialogAnswer;
        window.dialogAnswer = undefined;
        if (answer !== undefined) return answer;
        window.dialogCaller = window.event && window.event.currentTarget;
        if (!window.open(url)) location.href = url;
    };
    if (window.opener && window.opener.dialogCaller) {
        var closeDialog = window.close;
        window.close = function () {
            if (window.returnValue !== undefined) {
                window.opener.dialogAnswer = window.returnValue;
                window.opener.dialogCaller.click();
            }
            closeDialog.call(window);
        };
    }
}
