// P6Demo's shared page script: posts forms and reads AjaxMessage JSON, draws grids from the
// controllers' grid data and trees from their JsonTreeNode lists.
var P6 = {
    encode: function (data) {
        var parts = [];
        for (var k in data) if (data[k] !== undefined && data[k] !== null) parts.push(encodeURIComponent(k) + '=' + encodeURIComponent(data[k]));
        return parts.join('&');
    },

    // POSTs data (an object or a FormData) and hands the parsed JSON answer to done.
    post: function (url, data, done) {
        var xhr = new XMLHttpRequest();
        xhr.open('POST', url);
        xhr.setRequestHeader('X-Requested-With', 'XMLHttpRequest');
        if (!(data instanceof FormData)) {
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded; charset=UTF-8');
            data = P6.encode(data || {});
        }
        xhr.onload = function () {
            var json;
            try { json = JSON.parse(xhr.responseText); } catch (e) { json = { IsSuccess: false, Msg: xhr.responseText }; }
            done(json);
        };
        xhr.send(data);
    },

    // An AjaxMessage: calls done when it succeeded, else shows its message.
    ok: function (done) {
        return function (msg) {
            if (msg && msg.IsSuccess) { if (done) done(msg); }
            else alert(msg && msg.Msg ? msg.Msg : '操作失败');
        };
    },

    formData: function (form) {
        var data = {};
        for (var i = 0; i < form.elements.length; i++) {
            var el = form.elements[i];
            if (!el.name || ((el.type === 'checkbox' || el.type === 'radio') && !el.checked)) continue;
            data[el.name] = el.value;
        }
        return data;
    },

    // Posts a form to its action; done runs when the answer is successful.
    submit: function (form, done) {
        var data = form.enctype === 'multipart/form-data' ? new FormData(form) : P6.formData(form);
        P6.post(form.action, data, P6.ok(done));
        return false;
    },

    // After saving in a window opened by another page: refresh that page and close, else go back.
    done: function () {
        if (window.opener && !window.opener.closed) {
            if (window.opener.P6.refresh) window.opener.P6.refresh();
            window.close();
        } else history.back();
    },

    open: function (url) {
        window.open(url, '_blank', 'width=720,height=560');
    },

    text: function (v) {
        if (v === null || v === undefined) return '';
        var m = /^\/Date\((-?\d+)\)\/$/.exec(v);
        if (m) return new Date(parseInt(m[1], 10)).toLocaleString();
        return String(v);
    },

    // A grid: options.url, options.params() (extra POST fields), options.columns [{name, title}],
    // options.actions(row) (HTML of a last column). Returns { reload(), selected() }.
    grid: function (el, options) {
        var state = { PageIndex: 1, PageSize: 20, SortName: '', SortOrder: 'asc', Field: '', Value: '' };
        var search = document.createElement('div');
        var select = '<select>' + options.columns.map(function (c) { return '<option value="' + c.name + '">' + c.title + '</option>'; }).join('') + '</select>';
        search.innerHTML = '查询 ' + select + ' <input type="text" /> <button type="button">查询</button>';
        var table = document.createElement('table');
        table.className = 'grid';
        var pager = document.createElement('div');
        el.innerHTML = '';
        el.appendChild(search); el.appendChild(table); el.appendChild(pager);
        search.querySelector('button').onclick = function () {
            state.Field = search.querySelector('select').value;
            state.Value = search.querySelector('input').value;
            state.PageIndex = 1;
            api.reload();
        };
        var api = {
            rows: [],
            reload: function () {
                var data = options.params ? options.params() : {};
                for (var k in state) data[k] = state[k];
                P6.post(options.url, data, function (result) {
                    api.rows = result.rows || [];
                    var head = '<tr><th><input type="checkbox" /></th>' + options.columns.map(function (c) {
                        return '<th data-name="' + c.name + '">' + c.title + (state.SortName === c.name ? (state.SortOrder === 'asc' ? ' ▲' : ' ▼') : '') + '</th>';
                    }).join('') + (options.actions ? '<th></th>' : '') + '</tr>';
                    var body = api.rows.map(function (row) {
                        return '<tr><td><input type="checkbox" value="' + row.Id + '" /></td>' + options.columns.map(function (c) {
                            var div = document.createElement('div');
                            div.textContent = P6.text(row[c.name]);
                            return '<td>' + div.innerHTML + '</td>';
                        }).join('') + (options.actions ? '<td>' + options.actions(row) + '</td>' : '') + '</tr>';
                    }).join('');
                    table.innerHTML = head + body;
                    table.querySelector('th input').onclick = function () {
                        var boxes = table.querySelectorAll('td input[type=checkbox]');
                        for (var i = 0; i < boxes.length; i++) boxes[i].checked = this.checked;
                    };
                    var ths = table.querySelectorAll('th[data-name]');
                    for (var i = 0; i < ths.length; i++) ths[i].onclick = function () {
                        var name = this.getAttribute('data-name');
                        state.SortOrder = state.SortName === name && state.SortOrder === 'asc' ? 'desc' : 'asc';
                        state.SortName = name;
                        api.reload();
                    };
                    var pages = Math.max(1, Math.ceil((result.total || 0) / state.PageSize));
                    pager.innerHTML = '<button type="button">上一页</button> 第 ' + state.PageIndex + ' / ' + pages + ' 页，共 ' + (result.total || 0) + ' 条 <button type="button">下一页</button>';
                    var buttons = pager.querySelectorAll('button');
                    buttons[0].disabled = state.PageIndex <= 1;
                    buttons[1].disabled = state.PageIndex >= pages;
                    buttons[0].onclick = function () { state.PageIndex--; api.reload(); };
                    buttons[1].onclick = function () { state.PageIndex++; api.reload(); };
                });
            },
            selected: function () {
                var boxes = table.querySelectorAll('td input[type=checkbox]:checked');
                var ids = [];
                for (var i = 0; i < boxes.length; i++) ids.push(boxes[i].value);
                return ids;
            }
        };
        api.reload();
        return api;
    },

    // A tree from JsonTreeNode lists: options.onselect(node), options.params() (extra POST fields).
    // Nodes with showcheck get a checkbox (checkstate 1 checked, 2 partly checked).
    // Returns { reload(), checked() } where checked() gives the checked nodes.
    tree: function (el, url, options) {
        options = options || {};
        var api = {
            nodes: [],
            reload: function () {
                P6.post(url, options.params ? options.params() : {}, function (nodes) {
                    api.nodes = [];
                    el.innerHTML = '';
                    el.className = 'tree';
                    el.appendChild(draw(nodes || []));
                });
            },
            checked: function () {
                return api.nodes.filter(function (n) { return n.box && n.box.checked; });
            }
        };
        function draw(nodes) {
            var ul = document.createElement('ul');
            nodes.forEach(function (node) {
                api.nodes.push(node);
                var li = document.createElement('li');
                if (node.showcheck) {
                    node.box = document.createElement('input');
                    node.box.type = 'checkbox';
                    node.box.checked = node.checkstate === 1;
                    node.box.indeterminate = node.checkstate === 2;
                    li.appendChild(node.box);
                }
                var span = document.createElement('span');
                span.textContent = node.text;
                if (node.classes) span.className = node.classes;
                span.onclick = function () {
                    var old = el.querySelector('.selected');
                    if (old) old.classList.remove('selected');
                    span.classList.add('selected');
                    if (options.onselect) options.onselect(node);
                };
                li.appendChild(span);
                if (node.ChildNodes && node.ChildNodes.length) li.appendChild(draw(node.ChildNodes));
                ul.appendChild(li);
            });
            return ul;
        }
        api.reload();
        return api;
    },

    // Deletes the grid's checked rows through url (field Ids), then reloads it.
    removeAll: function (url, grid, field) {
        var ids = grid.selected();
        if (!ids.length) { alert('请选择记录'); return; }
        if (!confirm('确定删除选中的记录吗？')) return;
        var data = {};
        data[field || 'Ids'] = ids.join(',');
        P6.post(url, data, P6.ok(grid.reload));
    },

    remove: function (url, id, grid) {
        if (!confirm('确定删除吗？')) return;
        P6.post(url, { Id: id }, P6.ok(grid.reload));
    }
};
