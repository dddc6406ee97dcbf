// Browser side of Galbelix.Blazor: tooltips over tippy.js (TooltipService), browser helpers
// (JSService), and the functions that STDropdown and STSignaturePad call by name.
// Needs @popperjs/core, tippy.js and signature_pad loaded first (wwwroot/lib).
(function () {
    const tooltips = {};

    // TooltipTrigger names to tippy.js triggers.
    const triggers = {
        ClickToggle: 'click',
        ClickStay: 'click',
        Hover: 'mouseenter',
        Focus: 'focus',
        HoverFocus: 'mouseenter focus'
    };

    const hooks = ['onAfterUpdate', 'onBeforeUpdate', 'onClickOutside', 'onCreate', 'onDestroy', 'onHidden',
        'onHide', 'onMount', 'onShow', 'onShown', 'onTrigger', 'onUntrigger'];

    // ClickToggle: a click on the trigger opens and the next closes. ClickStay: a click opens,
    // and only code or a click elsewhere closes. The other triggers follow HideOnClick.
    function applyTrigger(tooltip) {
        const trigger = tooltip.trigger;
        tooltip.instance.setProps({
            trigger: triggers[trigger],
            hideOnClick: trigger === 'ClickToggle' ? (tooltip.hideOnClick || 'toggle')
                : trigger === 'ClickStay' ? false : tooltip.hideOnClick
        });
    }

    const settings = {
        content: (tooltip, element) => tooltip.instance.setContent(element),
        placement: (tooltip, placement) => tooltip.instance.setProps({ placement: placement }),
        offset: (tooltip, offset) => tooltip.instance.setProps({ offset: [0, offset] }),
        interactive: (tooltip, interactive) => tooltip.instance.setProps({ interactive: interactive }),
        theme: (tooltip, theme) => tooltip.instance.setProps({ theme: theme }),
        // An empty animation keeps tippy.js's own default, which its bundle styles.
        animation: (tooltip, animation) => tooltip.instance.setProps({ animation: animation || 'fade' }),
        duration: (tooltip, duration) => tooltip.instance.setProps({ duration: duration }),
        arrow: (tooltip, arrow) => tooltip.instance.setProps({ arrow: arrow }),
        delay: (tooltip, delay) => tooltip.instance.setProps({ delay: delay }),
        maxWidth: (tooltip, maxWidth) => tooltip.instance.setProps({ maxWidth: maxWidth ?? 'none' }),
        triggerTarget: (tooltip, id) => tooltip.instance.setProps({ triggerTarget: id ? document.getElementById(id) : null }),
        visible: (tooltip, visible) => visible ? tooltip.instance.show() : tooltip.instance.hide(),
        enabled: (tooltip, enabled) => enabled ? tooltip.instance.enable() : tooltip.instance.disable(),
        trigger: (tooltip, trigger) => { tooltip.trigger = trigger; applyTrigger(tooltip); },
        hideOnClick: (tooltip, hideOnClick) => { tooltip.hideOnClick = hideOnClick; applyTrigger(tooltip); }
    };

    function print(html) {
        const frame = document.createElement('iframe');
        frame.style.cssText = 'position: fixed; width: 0; height: 0; border: 0;';
        document.body.appendChild(frame);
        const styles = Array.from(document.querySelectorAll('link[rel="stylesheet"], style')).map(x => x.outerHTML).join('');
        const doc = frame.contentWindow.document;
        doc.open();
        doc.write('<!DOCTYPE html><html><head>' + styles + '</head><body>' + html + '</body></html>');
        doc.close();
        frame.contentWindow.onafterprint = () => frame.remove();
        frame.contentWindow.focus();
        frame.contentWindow.print();
    }

    function preventArrowScroll(event) {
        if (event.key === 'ArrowUp' || event.key === 'ArrowDown') {
            event.preventDefault();
        }
    }

    const pads = new WeakMap();

    window.galbelix = {
        tooltip: {
            // Makes element the tooltip of the element whose id is targetId and returns the id
            // of the tooltip's own popup element.
            init: function (service, targetId, element) {
                const tooltip = { trigger: 'HoverFocus', hideOnClick: false };
                // An unset ElementReference arrives as a plain object: the tooltip is then an empty box.
                const props = { content: element instanceof Element ? element : '', hideOnClick: false };
                hooks.forEach(hook => {
                    const eventName = 'O' + hook.substring(1);
                    props[hook] = () => {
                        if (hook === 'onClickOutside' && tooltip.trigger === 'ClickStay') {
                            tooltip.instance.hide();
                        }
                        service.invokeMethodAsync('RaiseEvent', eventName, targetId);
                    };
                });
                tooltips[targetId] = tooltip;
                tooltip.instance = tippy(document.getElementById(targetId), props);
                return tooltip.instance.popper.id;
            },
            update: function (targetId, setting, value) {
                const tooltip = tooltips[targetId];
                if (!tooltip) {
                    return null;
                }
                settings[setting](tooltip, value);
                return targetId;
            },
            destroy: function (targetId) {
                const tooltip = tooltips[targetId];
                if (!tooltip) {
                    return null;
                }
                delete tooltips[targetId];
                tooltip.instance.destroy();
                return targetId;
            }
        },
        watchWindowSize: function (service) {
            window.addEventListener('resize', () => service.invokeMethodAsync('RaiseWindowSizeChanged'));
        },
        printElement: element => print(element.outerHTML),
        printDiv: id => print(document.getElementById(id).outerHTML),
        getElementWidth: id => document.getElementById(id).offsetWidth,
        setElementWidth: (id, width) => { document.getElementById(id).style.width = width + 'px'; },
        setElementMinWidth: (id, minWidth) => { document.getElementById(id).style.minWidth = minWidth + 'px'; },
        getWindowDimension: () => ({ width: window.innerWidth, height: window.innerHeight }),
        getClientDimension: () => ({ width: document.documentElement.clientWidth, height: document.documentElement.clientHeight }),
        makeUnclickable: id => { document.getElementById(id).style.pointerEvents = 'none'; },
        // The language is kept in the browser; until it is set, the browser's own is read.
        setBrowserLanguage: language => localStorage.setItem('galbelix.language', language),
        getBrowserLanguage: () => localStorage.getItem('galbelix.language') || navigator.language,
        setInputSelection: (id, start, end) => document.getElementById(id).setSelectionRange(start, end),
        getInputSelection: id => document.getElementById(id)?.selectionStart ?? null
    };

    // STDropdown: while its menu is open, the arrow keys move the selection, not the page.
    window.SetPageScrollableViaArrowKeys = function (scrollable) {
        if (scrollable) {
            window.removeEventListener('keydown', preventArrowScroll);
        } else {
            window.addEventListener('keydown', preventArrowScroll);
        }
    };

    window.ScrollToElementById = function (id) {
        document.getElementById(id)?.scrollIntoView({ block: 'nearest' });
    };

    // STSignaturePad: the canvas becomes drawable; the blank canvas's data URL is returned.
    window.signature = {
        setSignature: function (canvas) {
            canvas.width = canvas.offsetWidth;
            canvas.height = canvas.offsetHeight;
            pads.set(canvas, new SignaturePad(canvas));
            return canvas.toDataURL();
        },
        clearSignature: function (canvas) {
            pads.get(canvas).clear();
            return canvas.toDataURL();
        }
    };
})();
