// Html5Point player, plain form: runs a slide's effect groups (var anima, written by the page) on click or by time.
// An effect shows (c4:1 entrance) or hides (c4:2 exit) its target, plays, pauses or stops its media (c4:5 video,
// c4:8 audio) and its sound (c6); emphasis and motion paths leave the target as it is.
var gst = 0, gtm = null;

function ganim(n) {
    var s = anima['s' + n];
    clearTimeout(gtm);
    gst = 0;
    if (s && (s.t.n == 1 || s.a == 1)) gstep();
}

// runs the slide's next group; false when none is left
function gstep() {
    var s = anima['s' + gs], g = s && s.c && s.c['c' + gst];
    if (!g) return false;
    gst++;
    for (var k in g) if (k != 'i') geffect(g[k]);
    if (s.a == 1) gtm = setTimeout(function () { if (!gstep()) gshow(gs + 1); }, g.i);
    return true;
}

function geffect(e) {
    if (e.c4 == 'n') return;
    setTimeout(function () {
        if (e.c4 == 5 || e.c4 == 8) {
            var m = gmedia(document.getElementById(String(e.c6).replace(/^a/, '')), e.c4 == 5 ? 'video' : 'audio');
            if (e.c5 == 5 || e.c5 == 8) m.play(); else m.pause();
            if (e.c5 == 7 || e.c5 == 0) m.currentTime = 0;
            return;
        }
        if (e.c6) new Audio(gv.a + '/' + e.c6 + '.mp3').play();
        if (e.c4 == 1 || e.c4 == 2) gpart('s' + gs + 's' + e.c0, e.e0, e.c4 == 1 ? 1 : 0);
    }, e.c1);
}

// shows (v 1) or hides (v 0) a shape, a paragraph or its text: e0 1 is the shape alone
function gpart(id, e0, v) {
    var re = new RegExp('^' + id + (e0 == 1 ? 'c?$' : '(c|p\\d+|b\\d+)*$'));
    var divs = document.getElementById('s' + gs + 's0').getElementsByTagName('div');
    for (var i = 0; i < divs.length; i++) {
        if (!re.test(divs[i].id)) continue;
        if (/^DC[01]$/.test(divs[i].className)) divs[i].className = 'DC' + v; else divs[i].style.opacity = v;
    }
}
