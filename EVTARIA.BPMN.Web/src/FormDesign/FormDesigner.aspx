<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FormDesigner.aspx.cs" Inherits="EVTARIA.BPMN.Web.FormDesign.FormDesigner" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
    <script type="text/javascript">
        // 表单设计：选择实体的字段生成表单内容（FormEntityTree 答复 SelectFields），在页面中编辑，保存为表单的内容和大小
        var FormID = <%= FormID %>, EntityID = <%= EntityID %>, DropDowns = null;

        // 调用本页的页面方法，答复 d
        function CallPage(method, args, done) {
            var xhr = new XMLHttpRequest();
            xhr.open('POST', location.pathname + '/' + method, true);
            xhr.setRequestHeader('Content-Type', 'application/json; charset=utf-8');
            xhr.onload = function () {
                var r = JSON.parse(xhr.responseText || '{}');
                if (xhr.status == 200) done(r.d); else alert(r.Message || xhr.statusText);
            };
            xhr.send(JSON.stringify(args));
        }
        function Editor() { return document.getElementById('bill'); }
        function Source() { return document.getElementById('source'); }
        function Content() { return Source().style.display == 'none' ? Editor().innerHTML : Source().value; }

        function SelectEntityFields() {
            window.open('../FormEntityTree.aspx?EntityID=' + EntityID, '_blank', 'width=500,height=600,resizable=yes');
        }
        // 选中的字段（JSON）生成的内容：HTML，换页符后是子表下拉框
        function SelectFields(json) {
            CallPage('BuildBillContent', { entityId: EntityID, fieldsEachRow: parseInt(document.getElementById('fieldsEachRow').value, 10) || 2, fields: json }, function (d) {
                var i = d.indexOf('\f');
                Editor().innerHTML = Source().value = d.substring(0, i);
                DropDowns = d.substring(i + 1);
            });
        }
        // 实体树以 { call, args } 答复打开它的本页
        window.addEventListener('message', function (e) {
            if (e.origin == location.protocol + '//' + location.host && e.data && e.data.call == 'SelectFields') SelectFields.apply(null, e.data.args);
        });

        // 源码：在 HTML 和可编辑的表单之间切换
        function ToggleSource() {
            var showSource = Source().style.display == 'none';
            if (showSource) Source().value = Editor().innerHTML; else Editor().innerHTML = Source().value;
            Source().style.display = showSource ? '' : 'none';
            Editor().style.display = showSource ? 'none' : '';
        }
        function SaveForm() {
            CallPage('Save', { formId: FormID, content: Content(), width: parseInt(document.getElementById('formWidth').value, 10) || null,
                height: parseInt(document.getElementById('formHeight').value, 10) || null, dropDowns: DropDowns }, function () { alert('保存成功'); });
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div class="toolbar">
        <input type="button" value="选择字段" onclick="SelectEntityFields()" />
        每行字段数 <input id="fieldsEachRow" type="text" size="2" value="<%= FieldsEachRow %>" />
        宽 <input id="formWidth" type="text" size="4" value="<%= Width %>" />
        高 <input id="formHeight" type="text" size="4" value="<%= Height %>" />
        <input type="button" value="源码" onclick="ToggleSource()" />
        <input type="button" value="保存" onclick="SaveForm()" />
    </div>
    <div id="bill" contenteditable="true"><%= BillHTML %></div>
    <textarea id="source" style="display: none; width: 100%; height: 500px"></textarea>
    </form>
</body>
</html>
