// The script of the pages that host the Silverlight client (Default, ListQuery and the chooser
// pages): the functions the client calls through HtmlPage.Window.Invoke. Each opens the page of
// this site that does the job, with the query parameters that page reads.

var dialog = null;   // the last window opened for the client

// The client's scriptable objects (MainPage, FileList, NoticeList, MsgCenter, SysProfile, ListQueryList{id}, ...):
// the Silverlight object's Content, else (the page in the program's WebBrowser) one object a name whose
// methods call window.external's Call with the name, the member and the arguments.
function client() {
    var o = document.getElementsByTagName('object')[0], c = {}, members;
    if (o && o.Content) return o.Content;
    try { members = window.external.Members().match(/\w+\.\w+/g) || []; } catch (e) { return c; }
    for (var i = 0; i < members.length; i++) (function (name, member) {
        (c[name] = c[name] || {})[member] = function () {
            return window.external.Call(name, member, Array.prototype.slice.call(arguments));
        };
    }).apply(null, members[i].split('.'));
    return c;
}

// Opens a page in its own window; once it is closed, done(client, record) refreshes what the page
// changed (record: the last one a form saved there, Script/Form.js) and the client's wait dialog ends.
var saved = null;
window.addEventListener('message', function (e) {
    if (e.origin == location.protocol + '//' + location.host && e.data && e.data.call == 'FormSaved') saved = e.data.args[0];
});
function openDialog(url, done) {
    var w = dialog = window.open(url, '_blank', 'width=1000,height=700,resizable=yes,scrollbars=yes');
    saved = null;
    var timer = setInterval(function () {
        if (w && !w.closed) return;
        clearInterval(timer);
        var c = client();
        try { if (done) done(c, saved); } catch (e) { }
        try { c.MainPage.HideWaitDialog(); } catch (e) { }
    }, 500);
}

// The refresh the client names as "Object.Method" (e.g. ListQueryList5.Query); that object ends the
// wait dialog where no MainPage does (the ListQuery page). A tree list names its call with the saved
// record, "AfterTreeItemAddedOrEdited(5,0,data)": list 5's tree, added (0) or edited (1).
function callBack(name) {
    var m = /^(\w+)\.(\w+)$/.exec(name || ''), t = /^(\w+)\((\d+),(\d+),data\)$/.exec(name || '');
    return m ? function (c) {
        c[m[1]][m[2]]();
        if (!c.MainPage) c[m[1]].HideWaitDialog();
    } : t && function (c, data) {
        if (data) c['TreeListQuery' + t[2]][t[1]](+t[3], data.ID, data.Name);
        c['TreeListQuery' + t[2]].HideWaitDialog();
    };
}

// Forms (FormDesign/BillForm.aspx): a task to handle (the chat window's view of its form too), a
// flow instance's form, a flow started for a record (cp: the custom parameter; pid: "parentId|column"
// of a child list's new record, which the form's save sets).
function RunFlow(taskId, fromChat) {
    openDialog('FormDesign/BillForm.aspx?taskId=' + taskId, function (c) { if (c.MsgCenter) c.MsgCenter.RefreshList(true); });
}
function ViewForm(flowInstanceId, formId, bizId, listId) {
    openDialog('FormDesign/BillForm.aspx?flowinstanceid=' + flowInstanceId + '&formId=' + formId + '&bizId=' + bizId);
}
function StartFlow(flowId, formId, bizId, cp, pid, callback) {
    openDialog('FormDesign/BillForm.aspx?flowId=' + flowId + '&formId=' + formId + '&bizId=' + bizId +
        '&cp=' + encodeURIComponent(cp || '') + '&pid=' + encodeURIComponent(pid || ''), callBack(callback));
}
// A record of a list without a flow (FormDesign/BaseInfoForm.aspx).
function EditBizInfo(formId, bizId, callback, pid, cp, listId) {
    openDialog('FormDesign/BaseInfoForm.aspx?formId=' + formId + '&bizId=' + bizId + '&cp=' + encodeURIComponent(cp || '') +
        '&pid=' + encodeURIComponent(pid || '') + (listId ? '&listid=' + listId : ''), callBack(callback));
}

// Documents and notices.
function EditFile(fileId, folderId) {
    openDialog('FileEdit.aspx?ID=' + fileId + '&FolderID=' + folderId, function (c) { c.FileList.LoadFiles(); });
}
function EditNotice(id) {
    openDialog('NoticeEdit.aspx?ID=' + id, function (c) { c.NoticeList.RefreshList(); });
}
function ViewNotice(id) {
    window.open('NoticeView.aspx?ID=' + id);
}
function DownloadAFile(attachmentId) {
    window.open('FileUpload/FileDownload.ashx?id=' + attachmentId);
}
function OpenUrl(url) {
    window.open(url);
}

// Lists: the picture in a row's image column (the list's main table, read through OfficeX/OpenDoc.aspx),
// the rows as a workbook, a list on its own page.
function OpenImage(bizId, listId, fieldName, columnName) {
    var xhr = new XMLHttpRequest();
    xhr.open('POST', 'Services/EVTARIA-BPMN-Web-DomainService-EntityService.svc/json/GetRM_List', false);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.send(JSON.stringify({ listId: listId }));
    var table = JSON.parse(xhr.responseText).RootResults[0].MainTableName;
    var src = '../OfficeX/OpenDoc.aspx?type=img&id=' + bizId + '&tn=' + table + '&cn=' + columnName;
    window.open('Dialog/ImageViewer.aspx?title=' + encodeURIComponent(columnName) + '&src=' + encodeURIComponent(src));
}
function ExportToExcel(listId, condition) {
    window.open('SilverlightFileUploadWeb/ExportToExcel.ashx?type=' + listId + '&c=' + encodeURIComponent(condition));
}
function ShowQueryList(listId, condition, name, unused, userId, unused2, preview) {
    window.open('ListQuery.aspx?listid=' + listId + '&c=' + encodeURIComponent(condition || '') + '&ispreview=' + preview);
}

// Reports: the viewer with the parameters the client collected (name \v value \f), the designer
// with "reportId|groupId".
function OpenReportViewerFromMenu(reportId, param) {
    window.open('Report/ReportViewer.aspx?id=' + reportId + '&fm=1&param=' + encodeURIComponent(param || ''));
}
function OpenReportdesginWindow(p) {
    window.open('Report/ReportDesigner.aspx?p=' + encodeURIComponent(p));
}
// A form's design page (its content composed from the fields of its entity, fieldsEachRow to a row).
function OpenFormDesigner(formId, fieldsEachRow) {
    window.open('FormDesign/FormDesigner.aspx?formId=' + formId + '&cols=' + (fieldsEachRow || 2));
}

// A list's own checks before a record is added, edited or deleted (true lets it go on) and after
// a delete; the business rules run on the server (BeforeDeleteListData).
function BeforeAdd(listId) { return true; }
function BeforeEdit(listId, bizId) { return true; }
function BeforeDelete(listId, bizId) { return true; }
function AfterDelete(listId, bizId) { }

// A formula, its items replaced by 1: empty when it evaluates, else the error shown.
function EvalExpress(expression) {
    try {
        new Function('return (' + expression + ');')();
        return '';
    } catch (e) {
        return e.message;
    }
}

// A business module's settings (group 200000 and up) before they are saved: the supply chain's
// start date (300000) stays once it is started (300001), as its rules read them once.
function CheckSysProfile(groupId) {
    var p = client().SysProfile;
    if (groupId == 300000 && p.GetValueByID(300001, true) == '1' &&
        (p.GetValueByID(300001, false) != '1' || p.GetValueByID(300000, false) != p.GetValueByID(300000, true))) {
        alert('进销存已启用，启用日期不能再修改');
        return false;
    }
    return true;
}

// The chooser pages (SelectorEntity, ListQuery?is4Choose, FormEntityTree, FileSelector,
// FolderSelector, ActivitySelector) hand the choice to the page that opened them (a form's field,
// Script/Form.js), as a message
// { call: function name, args: [...] }, and close.
function giveBack(name, args) {
    if (window.opener) window.opener.postMessage({ call: name, args: args }, location.protocol + '//' + location.host);
    window.close();
}
function SelectData(id) { giveBack('SelectData', [id]); }
function SelectBaseData(ids, names) { giveBack('SelectBaseData', [ids, names]); }
function SelectFields(json) { giveBack('SelectFields', [json]); }
function SelectFiles(ids, names) { giveBack('SelectFiles', [ids, names]); }
function SelectFolder(folderId, typeId) { giveBack('SelectFolder', [folderId, typeId]); }
function SelectFolder2(name, folderId) { giveBack('SelectFolder2', [name, folderId]); }
function SelectActivity(activityId, name) { giveBack('SelectActivity', [activityId, name]); }
function ClosWindow() { window.close(); }
function Alert(message) { alert(message); }

// The session: signing out (Default.aspx?forcelogin drops the session's user), a new start after
// the session timed out.
function logoff() { window.location.href = 'Default.aspx?forcelogin=1'; }
function Reload() { window.location.reload(); }

// While the client waits for a window it opened, coming back to the client brings that window up.
function OnDialogFocus() { if (dialog && !dialog.closed) dialog.focus(); }
function WindowLostFocus() { }
