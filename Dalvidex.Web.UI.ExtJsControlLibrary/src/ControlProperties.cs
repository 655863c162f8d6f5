namespace Dalvidex.Web.UI.ExtJsControlLibrary
{
    /// <summary>
    /// Component type names whose identifiers match the widget's type names, so renaming a member
    /// changes the emitted value.
    /// </summary>
    public enum xtype
    {
        // Containers
        box,
        button,
        colorpalette,
        component,
        container,
        cycle,
        dataview,
        datepicker,
        editor,
        editorgrid,
        grid,
        paging,
        panel,
        progress,
        splitbutton,
        tabpanel,
        treepanel,
        viewport,
        window,

        // Toolbar
        toolbar,
        tbbutton,
        tbfill,
        tbitem,
        tbseparator,
        tbspacer,
        tbsplit,
        tbtext,

        // Form Components
        form,
        checkbox,
        combo,
        datefield,
        field,
        fieldset,
        hidden,
        htmleditor,
        numberfield,
        radio,
        textarea,
        textfield,
        timefield,
        trigger
    }

    /// <summary>
    /// Lower-case member names are kept so they can be written directly as the widget's option
    /// values.
    /// </summary>
    public enum align
    {
        right, left, center
    }

    /// <summary>
    /// How this element should hide when hide() is called.
    /// </summary>
    public enum hideMode
    {
        /// <summary>
        /// This setting causes the element to be hidden using the CSS 'visibility' property. 
        /// </summary>
        visibility,
        /// <summary>
        /// This setting causes the element to be hidden by moving it off-screen using the 
        /// 'offsets' property. 
        /// </summary>
        offsets,
        /// <summary>
        /// This setting causes the element to be hidden using the CSS 'display' property.
        /// </summary>
        display
    }

    /// <summary>
    /// Controls the position and alignment of the shadow. Valid values are 
    /// "sides", "frame", and "drop" (defaults to "sides").
    /// </summary>
    public enum shadowMode
    {
        /// <summary>
        /// Shadow displays on the left, right and bottom creating the illusion that every
        /// corner is a right angle. 
        /// </summary>
        sides,
        /// <summary>
        /// This shadow is the same geometry as 'drop' but is rendered within the menu's 
        /// element so that it's bounding box matches the menu at all times.
        /// </summary>
        frame,
        /// <summary>
        /// This is the version of the shadow you're used to seeing in Mac style menus 
        /// and dialogs. It displays only on the bottom right side and extends from the bottom
        /// right corner of the element.
        /// </summary>
        drop
    }

    /// <summary>
    /// Controls the visibility and layout of the shadow. Valid values are 
    /// "sides", "frame", and "drop" (defaults to "frame").
    /// </summary>
    public enum shadow
    {
        /// <summary>
        /// The shadow takes the shape of the element, adding a consistent blur all the way around it.
        /// </summary>
        sides,
        /// <summary>
        /// The shadow takes the shape of the element.
        /// </summary>
        frame,
        /// <summary>
        /// The shadow appears only at the bottom and right side of the element
        /// </summary>
        drop
    }
}
