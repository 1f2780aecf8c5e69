// Stand-in for RALNEZO.SilverlightFileUpload.xap, the Silverlight upload control AttachFile.aspx hosts
// (no browser runs Silverlight): the site's build copies this file into ClientBin/, and the page shows
// it as its object tag's fallback content. The user picks one or more files (the Filter init parameter
// limits the picker); each goes to the UploadPage init parameter in parts, as
// RALNEZO.SilverlightFileUpload.FileUploadProcess reads them (filename, StartByte, Complete, the body
// the bytes); then the names uploaded here go, separated by \, to SetAttachments of the page that frames
// this one (FileEdit, NoticeEdit) or opened it (the form pages). Written for the IE engine too (ES5).
(function () {
    var scripts = document.getElementsByTagName('script'), me = scripts[scripts.length - 1];
    var object = me.parentNode, params = object.getElementsByTagName('param'), init = {}, names = [], i;
    for (i = 0; i < params.length; i++) {
        if (params[i].name != 'initParams') continue;
        var pairs = params[i].value.split(',');
        for (var j = 0; j < pairs.length; j++) {
            var k = pairs[j].indexOf('=');
            init[pairs[j].substring(0, k)] = pairs[j].substring(k + 1);
        }
    }
    // "Image Files (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png|..." gives accept=".jpg,.jpeg,.png".
    var filter = (init.Filter || '').split('|')[1];
    var picker = document.createElement('input'), status = document.createElement('div');
    picker.type = 'file';
    picker.multiple = true;
    if (filter) picker.accept = filter.replace(/\*/g, '').split(';').join(',');
    object.insertBefore(picker, me);
    object.insertBefore(status, me);

    var part = 1024 * 1024;
    function send(files, n, start) {
        if (n == files.length) {
            var host = window.parent != window ? window.parent : window.opener;
            if (host && host.SetAttachments) host.SetAttachments(names.join('\\'));
            status.textContent = '已上传：' + names.join('，');
            picker.disabled = false;
            return;
        }
        var file = files[n], end = Math.min(start + part, file.size), xhr = new XMLHttpRequest();
        xhr.open('POST', init.UploadPage + '&filename=' + encodeURIComponent(file.name) + '&StartByte=' + start + '&Complete=' + (end == file.size));
        xhr.setRequestHeader('Content-Type', 'application/octet-stream');
        xhr.onload = function () {
            if (xhr.status != 200) {
                status.textContent = file.name + ' 上传失败（' + xhr.status + '）';
                picker.disabled = false;
            }
            else if (end < file.size) send(files, n, end);
            else {
                names.push(file.name);
                send(files, n + 1, 0);
            }
        };
        xhr.send(file.slice(start, end));
    }
    picker.onchange = function () {
        if (!picker.files.length) return;
        picker.disabled = true;
        status.textContent = '正在上传……';
        send(picker.files, 0, 0);
    };
})();
