// SCORM 2004 run-time API wrapper: finds the LMS's API_1484_11 object and passes the calls on.
var apiHandle = null;
function findAPI(win) {
  var tries = 0;
  while (win.API_1484_11 == null && win.parent != null && win.parent != win && tries++ < 10) win = win.parent;
  return win.API_1484_11;
}
function getAPIHandle() {
  if (apiHandle == null) {
    apiHandle = findAPI(window);
    if (apiHandle == null && window.opener != null) apiHandle = findAPI(window.opener);
  }
  return apiHandle;
}
function doInitialize() { var api = getAPIHandle(); return api == null ? "false" : api.Initialize("").toString(); }
function doTerminate() { var api = getAPIHandle(); return api == null ? "false" : api.Terminate("").toString(); }
function doGetValue(name) { var api = getAPIHandle(); return api == null ? "" : api.GetValue(name).toString(); }
function doSetValue(name, value) { var api = getAPIHandle(); return api == null ? "false" : api.SetValue(name, value).toString(); }
function doCommit() { var api = getAPIHandle(); return api == null ? "false" : api.Commit("").toString(); }
function doGetLastError() { var api = getAPIHandle(); return api == null ? "0" : api.GetLastError().toString(); }
function doGetErrorString(code) { var api = getAPIHandle(); return api == null ? "" : api.GetErrorString(code).toString(); }
