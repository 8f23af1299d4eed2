// Html5Point player, plain form: shows the page's slides, steps through them by click and keys, follows links, plays media.
// The page sets gv: t slides, a the page's folder, sw/sh slide size, i background per slide (sb<i><c>), f scale (0: fit).
var gs = 0, gsk = 0;

function gBD() {
    document.onkeydown = function (e) {
        var k = (e || window.event).keyCode;
        if (k == 32 || k == 34 || k == 39 || k == 40) gnext();
        else if (k == 33 || k == 37 || k == 38) gshow(gs - 1);
    };
    window.onresize = gfit;
}

function gfl() {
    if (document.readyState == 'complete') gstart(); else window.addEventListener('load', gstart);
}

function gstart() {
    var r = document.getElementById('resizer'), imgs = r.getElementsByTagName('img'), divs = r.getElementsByTagName('div');
    for (var i = 0; i < imgs.length; i++) {
        var im = imgs[i], id = im.parentNode.id.replace(/c$/, '');
        if (im.getAttribute('src')) continue;
        im.onerror = function () { this.style.display = 'none'; };
        im.src = /^s\d+s0$/.test(id) ? gv.a + '/sb' + gv.i[parseInt(id.substring(1), 10)] + gv.c : gv.a + '/' + id + '.png';
    }
    for (i = 0; i < divs.length; i++) { divs[i].gc = divs[i].className; divs[i].go = divs[i].style.opacity; }
    document.getElementById('loadingImg').style.display = 'none';
    r.onclick = function () { if (gsk) gsk = 0; else gnext(); };
    gfit();
    gshow(1);
}

function gfit() {
    var r = document.getElementById('resizer'), w = window.innerWidth, h = window.innerHeight;
    var s = gv.f || Math.min(w / gv.sw, h / gv.sh);
    r.style.transform = r.style.webkitTransform = 'scale(' + s + ')';
    r.style.left = Math.max(0, (w - gv.sw * s) / 2) + 'px';
    r.style.top = Math.max(0, (h - gv.sh * s) / 2) + 'px';
}

function gshow(n) {
    if (n < 1 || n > gv.t) return;
    if (gs) document.getElementById('s' + gs + 's0').style.display = 'none';
    gs = n;
    var slide = document.getElementById('s' + n + 's0'), divs = slide.getElementsByTagName('div');
    for (var i = 0; i < divs.length; i++) { divs[i].className = divs[i].gc; divs[i].style.opacity = divs[i].go; }
    slide.style.display = 'block';
    ganim(n);
}

function gnext() {
    if (!gstep()) gshow(gs + 1);
}

// hyperlink: 0 goes to a slide, 1 opens an address
function hwr(el, type, target) {
    gsk = 1;
    if (type == 0) gshow(target); else window.open(target);
}

function RListener(el) { el.style.filter = 'brightness(1.2)'; }

function AListener(el) { el.style.filter = ''; }

// the shape's <video> or <audio>; its file (v<id>.mp4, a<id>.mp3) is set on first use
function gmedia(el, tag) {
    var m = el.getElementsByTagName(tag)[0], im = el.getElementsByTagName('img')[0];
    if (!m.getAttribute('src')) m.src = gv.a + '/' + tag.charAt(0) + el.id + (tag == 'video' ? '.mp4' : '.mp3');
    if (tag == 'video' && im) im.style.display = 'none';
    return m;
}

function video(el) {
    gsk = 1;
    var v = gmedia(el, 'video');
    if (v.paused) v.play(); else v.pause();
}

function audio(el) {
    gsk = 1;
    var a = gmedia(el, 'audio');
    if (a.paused) a.play(); else a.pause();
}
