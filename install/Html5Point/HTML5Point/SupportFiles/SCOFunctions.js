// Html5Point LMS calls, plain form: the page calls loadSCO() when it starts and unloadSCO(status) when it closes.
// APIWrapper.js, which the LMS package adds, brings the LMS's calls (SCORM 1.2 and AICC: doLMS..., SCORM 2004: do...).
function loadSCO() {
    if (window.doInitialize) doInitialize(); else if (window.doLMSInitialize) doLMSInitialize();
}

function unloadSCO(status) {
    if (window.doTerminate) { doSetValue('cmi.completion_status', status); doTerminate(); }
    else if (window.doLMSFinish) { doLMSSetValue('cmi.core.lesson_status', status); doLMSFinish(); }
}
