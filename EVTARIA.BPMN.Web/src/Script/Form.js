// The script of the form pages (FormDesign/BaseInfoForm.aspx, BillForm.aspx): the functions their load
// script (Common/FormLoadUtil.cs, the pages' InitControls) and the form's HTML (Common/FormUtil.cs)
// call, the toolbar's Save/SaveAndNew/doPrint/SaveSize/AttachFile and flow buttons, the choosers' answers, and the save,
// which posts the form to the page's Save method as the business rules read it: {MainTable, Values:
// [{FieldName, Value}] (loaded values again as Name_Original), ChildDatas: [{TableName, Values:
// [[{FieldName, Value}]]}]}. Bill (the page) holds the form's state.

var Form = { tab: 1, field: null, original: {}, uploaded: '', attachmentsChanged: false };

function byId(name) { return $(document.getElementById(name)); }
// The server's EncodeStrForJS writes line breaks as @~H!&.
function decode(text) { return String(text == null ? '' : text).replace(/@~H!&/g, '\n'); }
function query(name) { var m = new RegExp('[?&]' + name + '=([^&]*)', 'i').exec(location.search); return m ? decodeURIComponent(m[1]) : ''; }
function label(el) { return $(el).attr('lablename') || $(el).attr('id'); }
function site() { return location.protocol + '//' + location.host; }

// A control's value: a reference field's ID (selectedvalue), a radio group's chosen label, 1/0 for a check box.
function getValue(el) {
    el = $(el);
    if (el.is('table')) {
        var r = el.find('input[type=radio]').filter(function () { return this.checked; });
        return r.length ? $('label[for="' + r.attr('id') + '"]').text() : '';
    }
    if (el.is('input[type=checkbox]')) return el.prop('checked') ? '1' : '0';
    var v = el.attr('selectedvalue');
    return v != null ? v : (el.val() || '');
}
function setValue(el, value, text) {
    el = $(el);
    value = value == null ? '' : String(value);
    text = decode(text);
    if (el.is('table')) el.find('input[type=radio]').each(function () { this.checked = $('label[for="' + this.id + '"]').text() == text; });
    else if (el.is('input[type=checkbox]')) el.prop('checked', text == '1' || /^true$/i.test(text));
    else if (el.is('select')) el.val(value || text);
    else {
        if (value !== '') el.attr('selectedvalue', value); else el.removeAttr('selectedvalue');
        el.val(text);
    }
}

// The main table's controls (not those of the child tables, nor the hidden ones).
function mainControls() {
    return $('#bill').find('input[id], select[id], textarea[id], table[isradio]').filter(function () {
        return !$(this).closest('table[ischild]').length && !/^(radio|button|submit|file|image)$/.test(this.type || '') && !$(this).attr('hiddenbyform');
    });
}

// At load.
function InitTable(name, readOnly) {
    var table = byId(name);
    template(table);
    if (readOnly) {
        table.attr('readonlytable', '1');
        table.find('input, select, textarea').prop('disabled', true);
        table.find('img.SelectImg').remove();
    }
    else rowChoosers(table, table.find('tbody tr'));
}
function SetRequiredFlag(name) {
    byId(name).attr('isrequired', '1');
    $(document.getElementById(name + '_2')).find('nobr').prepend('<font color="#FF3300">*</font>');
}
function SetControlValue(name, value, text, userId) { setValue(byId(name), value, text); }
function CheckCheckBox(name) { byId(name).prop('checked', true); }
function SetDateTime(name, now) { setValue(byId(name), '', now); }
function AppendDateTime(name, includeTime) {
    var el = byId(name);
    if (includeTime) el.attr('placeholder', 'yyyy-MM-dd HH:mm');
    else if (el.is('input')) el[0].type = 'date';
}
function AppendReadOnly(name) {
    var el = byId(name);
    el.prop('readOnly', true).addClass('ReadOnly');
    el.filter('select, input[type=checkbox]').prop('disabled', true);
    el.find('input').prop('disabled', true);
}
function AppendOption(obj, value, text) { obj.append($('<option/>').val(decode(value)).text(decode(text))); }
function ShowTabContent(n) {
    Form.tab = n;
    $('#childTabs').children('div').hide();
    $('#tab' + n).show();
    $('ul.tabTitle02 a').removeClass('current');
    $('#a' + n).addClass('current');
}
function HideContainer(name) {
    var el = byId(name), tab = el.closest('div[id^=tab]');
    if (tab.length) {
        tab.hide();
        $('#a' + tab.attr('id').substring(3)).parent().hide();
    }
    $([el[0], document.getElementById(name + '_1'), document.getElementById(name + '_2')]).hide();
    el.attr('hiddenbyform', '1');
}

// Child tables: the first row of the body is the template of the rows; the header's colname names
// each cell's field (the first cell is the row's check box).
function template(table) {
    if (!table.data('template')) table.data('template', table.find('tbody tr').first().clone());
    return table.data('template');
}
function newRow(table) {
    var row = template(table).clone().removeAttr('id');
    row.find('input, textarea').not('[type=checkbox]').val('').removeAttr('selectedvalue');
    row.find('input[type=checkbox]').prop('checked', false);
    return rowChoosers(table, row);
}
function headers(table) {
    return table.find('thead tr').first().children('td').slice(1).map(function () { return $(this).attr('colname') || ''; }).get();
}
function cellControl(row, k) { return row.children('td').eq(k + 1).find('input, select, textarea').first(); }
function SetChildTableData(json) {
    var d = JSON.parse(json.replace(/\\@~H!&/g, '\\n').replace(/@~H!&/g, '\\n')), table = byId(d.TableName);
    if (!table.is('table[ischild]')) return;
    var cols = headers(table);
    template(table);
    table.find('tbody tr').remove();
    $.each(d.Rows, function (i, r) {
        var row = newRow(table), original = {};
        $.each(r.Values, function (j, v) {
            var k = cols.indexOf(v.ColName);
            if (v.ColName == 'ID') row.attr('rowid', v.Value);
            else if (k >= 0) setValue(cellControl(row, k), v.IDValue, v.Value);
            original[v.ColName] = v.IDValue || v.Value;
        });
        table.find('tbody').append(row.data('original', original));
    });
}
function currentTable() { return $('#tab' + Form.tab).find('table[ischild]').first(); }
function AddChildTableRow() {
    var table = currentTable();
    if (table.length && !table.attr('readonlytable')) table.find('tbody').append(newRow(table));
}
function DelChildTableRow() {
    var table = currentTable();
    if (!table.attr('readonlytable')) table.find('tbody tr').filter(function () { return $(this).find('td:first-child input[type=checkbox]').prop('checked'); }).remove();
}
function MarkCheckbox(box, name) { byId(name).find('tbody td:first-child input[type=checkbox]').prop('checked', box.checked); }

// Reference fields: the chooser page for the field's type (employee, organisation, position, folder;
// else the list of the referenced entity) answers by a message (Host.js' giveBack) and fills the field.
var choosers = { 1: 'SelectorEntity.aspx?type=Employee', 27: 'SelectorEntity.aspx?type=Employee', 2: 'SelectorEntity.aspx?type=Organization',
    20: 'SelectorEntity.aspx?type=Organization', 3: 'SelectorEntity.aspx?type=Position', 26: 'SelectorEntity.aspx?type=Position', 88: 'FolderSelector.aspx?onlyFolder=1' };
function InsertSelectImg(type, name) { selectImg(byId(name), type); }
// A child row's employee, department, position and folder cells (datatype 1, 2, 3, 88) get the chooser of a main field of that type
// (the rows loaded before InitTable already have it).
function rowChoosers(table, rows) {
    if (!table.attr('readonlytable')) rows.find('input[datatype=1], input[datatype=2], input[datatype=3], input[datatype=88]').not('[seltype]').each(function () { selectImg($(this), $(this).attr('datatype')); });
    return rows;
}
function selectImg(el, type) {
    el.prop('readOnly', true).attr('seltype', type);
    el.after($('<img class="SelectImg" src="../images/select.png" alt="选择" style="cursor:pointer"/>').on('click', function () { choose(el); }));
}
function ask(method, url, body) {
    var xhr = new XMLHttpRequest();
    xhr.open(method, url, false);
    xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
    xhr.send(body ? JSON.stringify(body) : null);
    return JSON.parse(xhr.responseText || 'null');
}
function choose(el) {
    var type = +el.attr('seltype'), page = choosers[type];
    Form.field = el;
    if (!page) {
        var listId = +el.attr('listid') || ask('POST', '../Services/EVTARIA-BPMN-Web-DomainService-EntityService.svc/json/ReadListIDByEntityID', { entityId: type }).ReturnValue;
        page = 'ListQuery.aspx?listid=' + listId + '&is4Choose=1';
    }
    window.open('../' + page, '_blank', 'width=800,height=600,resizable=yes');
}
// The name of a record the chooser answered by its ID alone (the quick query of WebService/ReadServerData).
function nameOf(type, id) {
    var rows = ask('GET', '../WebService/ReadServerData.ashx?s=%25&dt=' + type + '&id=' + parseInt(id, 10));
    return rows && rows.length ? rows[0].Name : String(id);
}
function fill(value, text) { setValue(Form.field, value, text); Form.field.trigger('change'); }
var answers = {
    SelectBaseData: function (ids, names) { fill(String(ids).split('\f').join(','), String(names).split('\f').join(',')); },
    SelectData: function (id) { fill(id, nameOf(Form.field.attr('seltype'), id)); },
    SelectFolder: function (folderId) { fill(folderId, nameOf(88, folderId)); },
    SelectFolder2: function (name, folderId) { fill(folderId, name); },
    SelectFiles: function (ids, names) { fill(ids, names); }
};
window.addEventListener('message', function (e) {
    var m = e.data, pick = Form.pick;
    if (e.origin != site() || !m) return;
    Form.pick = null;
    if (pick) pick.apply(null, m.args);   // a chooser a flow's button opened
    else if (answers[m.call] && Form.field) answers[m.call].apply(null, m.args);
});

// Attachments: the upload window (AttachFile.aspx) sends to UploadPageURL and hands the uploaded names
// back through SetAttachments (separated by \); DeleteFile drops one of the listed ones.
function AttachFile() { window.open('../AttachFile.aspx?eid=' + Bill.MainEntityID + '&uu=' + Bill.UploadPageURL, '_blank', 'width=600,height=400'); }
function SetAttachments(names) { Form.uploaded = (Form.uploaded ? Form.uploaded + '\\' : '') + names; Form.attachmentsChanged = true; }
function DeleteFile(index) { $('#span_' + index).remove(); Form.attachmentsChanged = true; }

// The form as the server and the rules read it; null when a check refuses it.
function collect() {
    var values = [], children = [], error = null;
    function refuse(el, text) { if (!error) { error = text; $(el).focus(); } }
    function check(el, v, name, control) {
        var type = $(control || el).attr('datatype');
        if (v === '' && $(el).attr('isrequired') == '1') refuse(el, name + '不能为空');
        else if (v !== '' && (type == '-1' && !/^-?\d+$/.test(v) || type == '0' && isNaN(Number(v)))) refuse(el, name + '必须是数字');
    }
    mainControls().each(function () {
        var v = getValue(this);
        check(this, v, label(this));
        values.push({ FieldName: this.id, Value: v });
        if (this.id in Form.original) values.push({ FieldName: this.id + '_Original', Value: Form.original[this.id] });
    });
    $('#bill table[ischild]').not('[hiddenbyform]').each(function () {
        var table = $(this), cols = headers(table), heads = table.find('thead tr').first().children('td').slice(1), rows = [];
        var name = table.find('caption').text() || $('#a' + (table.closest('div[id^=tab]').attr('id') || '').substring(3)).text() || table.attr('id');
        table.find('tbody tr').each(function () {
            var row = $(this), fields = [], blank = true, id = row.attr('rowid');
            $.each(cols, function (k, c) {
                var el = cellControl(row, k), v = el.length ? getValue(el) : '';
                if (c && v !== '' && !(el.is('input[type=checkbox]') && v == '0')) blank = false;
                if (c) fields.push({ FieldName: c, Value: v, el: el, head: heads.eq(k) });
            });
            if (blank && !id) return;
            $.each(fields, function (k, f) {
                check(f.head, f.Value, name + '的' + f.head.text().replace('*', ''), f.el);
                delete f.el; delete f.head;
            });
            fields.push({ FieldName: 'ID', Value: id || '0' });
            $.each(row.data('original') || {}, function (c, v) { fields.push({ FieldName: c + '_Original', Value: v }); });
            rows.push(fields);
        });
        if (/^(1|true)$/i.test(table.attr('isrequired')) && !rows.length) refuse(table, name + '至少需要一行');
        children.push({ TableName: table.attr('id'), Values: rows });
    });
    if (error) {
        alert(error);
        return null;
    }
    var data = { MainTable: Bill.TableNames ? JSON.parse(Bill.TableNames).MainTable : '', Values: values, ChildDatas: children, CustomParam: Bill.CustomParam };
    if (Form.attachmentsChanged) {
        data.Attachments = $('#attachments span[fname]').map(function () { return $(this).attr('fname'); }).get()
            .concat(Form.uploaded ? Form.uploaded.split('\\') : []).join('\\');
        data.SubFolder = Bill.UploadSubFolder;
    }
    return data;
}

// Calls a method of the page (a page method: JSON in, {d: answer} out); an answer's Error refuses.
function post(method, args, done) {
    $.ajax({ url: location.pathname + '/' + method, type: 'POST', contentType: 'application/json; charset=utf-8', data: JSON.stringify(args), dataType: 'json' })
        .done(function (r) { if (r.d && r.d.Error) alert(r.d.Error); else done(r.d); })
        .fail(function (x) {
            var m = null;
            try { m = JSON.parse(x.responseText).Message; } catch (e) { }
            alert(m || x.statusText);
        });
}
// After a save the opener (Host.js) gets the saved record for its callback; the form closes, or, opened
// on its own, shows the record (SaveAndNew: an empty form).
function afterSave(d, andNew) {
    if (window.opener) window.opener.postMessage({ call: 'FormSaved', args: [d.Record] }, site());
    var url = location.pathname + location.search.replace(/([?&]bizId=)\d+/i, '$1' + (andNew ? 0 : d.ID));
    if (window.opener && !andNew) window.close();
    else location.href = url;
}
function saveForm(andNew) {
    var data = collect();
    if (data) post('Save', { formId: Bill.FormID, bizId: Bill.BizID, data: JSON.stringify(data), pid: query('pid') }, function (d) { afterSave(d, andNew); });
}
function Save() {
    if (Bill.TaskID || +Bill.FlowID) runFlow({ isDraft: true });
    else saveForm(false);
}
function SaveAndNew() { saveForm(true); }
function doPrint() { window.print(); }
function SaveSize() { post('SaveSize', { formId: Bill.FormID, width: window.outerWidth, height: window.outerHeight }, function () { alert('表单大小已保存'); }); }

// Flows (BillForm; a button passes its caption): SubmitBill saves the record and starts the form's flow;
// Save keeps a flow not yet submitted among the drafts (a task's record with it); a task's buttons save
// the record (where the step lets it be edited) and handle the task with their ApproveOperation and the
// handler's comment, in one transaction. The form then closes and its opener refreshes (Host.js); on a
// phone the task list comes back.
function runFlow(args, caption) {
    var data = Bill.HasDealed ? null : collect();
    if (!data && !Bill.HasDealed) return;
    if (caption) {
        var comment = prompt(caption + '：处理意见', '');
        if (comment === null) return;
        args.comment = comment;
    }
    post('RunFlow', $.extend({ formId: Bill.FormID, bizId: Bill.BizID, data: data ? JSON.stringify(data) : null, pid: query('pid'), flowId: +Bill.FlowID || 0,
        taskId: Bill.TaskID, isDraft: false, operation: 0, comment: null, activityId: 0, customAction: null, forwardTo: null }, args), function (d) {
        if (args.isDraft && !Bill.TaskID) afterSave(d, false);
        else afterFlow(d);
    });
}
function afterFlow(d) {
    if (window.opener) {
        if (d && d.Record) window.opener.postMessage({ call: 'FormSaved', args: [d.Record] }, site());
        window.close();
    }
    else location.href = Bill.IsMobileDevice ? '../Mobile/TaskList.aspx' : location.href;
}
// A chooser for a button: the step (ActivitySelector: type 1 for a rollback), users (their employees' IDs), a folder.
function pick(url, done) {
    Form.pick = done;
    window.open('../' + url, '_blank', 'width=800,height=600,resizable=yes');
}
function pickActivity(type, done) { pick('ActivitySelector.aspx?instanceId=' + Bill.FlowInstanceID + '&activityId=' + Bill.ActivityID + '&type=' + type, done); }
function SubmitBill() { runFlow({}); }
function Agree(caption) { runFlow({ operation: 1 }, caption); }
function Suspend(caption) { runFlow({ operation: 2 }, caption); }
function Rollback(caption) { runFlow({ operation: 3 }, caption); }
function Reject(caption) { runFlow({ operation: 5 }, caption); }
function Resume() { runFlow({ operation: 8 }); }
function RollbackTask() { runFlow({ operation: 3 }); }   // a handled task taken back
function ResponseCustomAction(caption) { runFlow({ operation: 1, customAction: caption }, caption); }
function RollbackTo(caption) { pickActivity(1, function (id) { runFlow({ operation: 3, activityId: id }, caption); }); }
function Jump(caption) { pickActivity(0, function (id) { runFlow({ operation: 4, activityId: id }, caption); }); }
function Forward(caption) { pick('SelectorEntity.aspx?type=Employee', function (ids) { runFlow({ forwardTo: String(ids).split('\f').join(',') }, caption); }); }
function AgreeAndForward(caption) { pick('SelectorEntity.aspx?type=Employee', function (ids) { runFlow({ operation: 1, forwardTo: String(ids).split('\f').join(',') }, caption); }); }
// 附件归档: a form with an attachment child table files each attachment where its row says, any other
// the record's attachments in the folder and document type picked in FolderSelector.
function archive(method, args, done) {
    var table = $('#bill table[ischild][isattachmentdetail=1]').first();
    if (table.length) post(method + '4AttachmentEntity', $.extend(args, { tableName: table.attr('id'), refColName: table.attr('refcolname') }), done);
    else pick('FolderSelector.aspx', function (folderId, typeId) { post(method, $.extend(args, { folderId: folderId, typeId: typeId }), done); });
}
function Archive() { archive('Archive', { taskId: Bill.TaskID, entityId: Bill.MainEntityID, bizId: Bill.BizID }, afterFlow); }
function NoFlowArchive() { archive('NoFlowArchive', { entityId: Bill.MainEntityID, bizId: Bill.BizID }, function (n) { alert('已归档 ' + n + ' 个附件'); }); }
function ViewProcess() { window.open('../ViewProcess.aspx?flowId=' + (+Bill.FlowID || 0) + '&flowInstanceId=' + Bill.FlowInstanceID); }
function ViewChatRecord() { window.open('../ViewChatRecord.aspx?formid=' + Bill.FormID + '&bizid=' + Bill.BizID); }

$(function () {
    if (Bill.ErrMsg) alert(Bill.ErrMsg);
    if (Bill.BizID > 0) mainControls().each(function () { Form.original[this.id] = getValue(this); });
    $('#bill table[ischild]').each(function () { template($(this)); });
    if (window.opener && Bill.Width) window.resizeTo(Bill.Width, Bill.Height);
});
