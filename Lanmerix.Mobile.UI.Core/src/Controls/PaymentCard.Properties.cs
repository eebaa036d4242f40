/*
 * Declares the bindable properties of PaymentCard: text, colour and size values with defaults,
 * four command slots, and a set of boolean layout flags. Each layout flag, when it changes to
 * true, looks up a DataTemplate in the card's Resources under a key made of the layout name plus
 * "Key". It builds a view from that template and appends the view to the card's Parent stack. A
 * few layouts also wire a tap or click inside the built view back to this card. That reaches
 * LinkFireClicked, TooltipFireClicked or PayNowBtnFireClicked, which all go through the shared
 * Execute helper. Execute runs the bound command only when one is present and its CanExecute
 * answers true.
 */
using System;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public partial class PaymentCard : FormCell
    {
        /// <summary>
        /// Flag bound through the "CanShowRecommend" name. It defaults to false, so whatever it
        /// gates stays hidden until it is set.
        /// </summary>
        public static readonly BindableProperty CanShowRecommendProperty =
            BindableProperty.Create(propertyName: "CanShowRecommend",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false);

        /// <summary>
        /// Text for the recommend element. It defaults to an empty string rather than null, so a
        /// binding that reads it always gets a string unless a caller sets null on purpose.
        /// </summary>
        public static readonly BindableProperty RecommendTextProperty =
            BindableProperty.Create(propertyName: "RecommendText",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// Light grey background used when no CardColor is given.
        /// </summary>
        public static readonly BindableProperty CardColorProperty =
           BindableProperty.Create(propertyName: "CardColor",
               returnType: typeof(Color),
               declaringType: typeof(PaymentCard),
               defaultValue: Color.FromHex(@"#f3f4f5"));

        /// <summary>
        /// Transparent by default, so the card draws no visible border unless a colour is set.
        /// </summary>
        public static readonly BindableProperty CardBorderColorProperty =
            BindableProperty.Create(propertyName: "CardBorderColor",
                returnType: typeof(Color),
                declaringType: typeof(PaymentCard),
                defaultValue: Colors.Transparent);

        /// <summary>
        /// Accent colour for the highlight layouts. It defaults to green.
        /// </summary>
        public static readonly BindableProperty CardHighlightColorProperty =
            BindableProperty.Create(propertyName: "CardHighlightColor",
                returnType: typeof(Color),
                declaringType: typeof(PaymentCard),
                defaultValue: Color.FromHex(@"#83BD4D"));

        /// <summary>
        /// Title text, empty by default. Its size is the separate TitleFontSize property; this one
        /// holds only the characters.
        /// </summary>
        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(propertyName: "Title",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// Primary description text. Its size and colour are the separate PrimaryDescFontSize and
        /// PrimaryDescFontColor properties, so changing one of those leaves this value alone.
        /// </summary>
        public static readonly BindableProperty PrimaryDescProperty =
            BindableProperty.Create(propertyName: "PrimaryDesc",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// Second description line, empty string by default like the other text properties in this
        /// file.
        /// </summary>
        public static readonly BindableProperty SecondaryDescProperty =
            BindableProperty.Create(propertyName: "SecondaryDesc",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);


        /// <summary>
        /// Holds only the extra text. The flag that switches it on is a separate property, so
        /// setting this alone changes the stored value and nothing more.
        /// </summary>
        public static readonly BindableProperty AdditionalDescProperty =
            BindableProperty.Create(propertyName: "AdditionalDesc",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// Defaults to false, so AdditionalDesc has no effect on its own until this flag is turned
        /// on.
        /// </summary>
        public static readonly BindableProperty HasAdditionalDescProperty =
            BindableProperty.Create(propertyName: "HasAdditionalDesc",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false);

        /// <summary>
        /// ShowLink defaults to true and HideLink defaults to false. Both are separate bindable
        /// values, and nothing in this file ties one to the other.
        /// </summary>
        public static readonly BindableProperty ShowLinkProperty =
            BindableProperty.Create(propertyName: "ShowLink",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: true);

        /// <summary>
        /// With both defaults, ShowLink says show and HideLink says do not hide. The two agree only
        /// until one of them is changed without the other.
        /// </summary>
        public static readonly BindableProperty HideLinkProperty =
            BindableProperty.Create(propertyName: "HideLink",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false);

        /// <summary>
        /// Registered under the name "ActionIconSource". XAML bindings and styles must use that
        /// name, not the field name.
        /// </summary>
        public static readonly BindableProperty ActionIconProperty =
            BindableProperty.Create(propertyName: "ActionIconSource",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// Sizes are in device-independent units. The primary description defaults to 14 and the
        /// title to 16.
        /// </summary>
        public static readonly BindableProperty PrimaryDescFontSizeProperty =
            BindableProperty.Create(propertyName: "PrimaryDescFontSize",
                returnType: typeof(double),
                declaringType: typeof(PaymentCard),
                defaultValue: 14.0);

        /// <summary>
        /// The command properties default to null. Anything that runs them has to handle a card
        /// with no command bound.
        /// </summary>
        public static readonly BindableProperty CardCommandProperty =
            BindableProperty.Create(propertyName: "CardCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(ActionCell),
                defaultValue: null);

        /// <summary>
        /// Run by TooltipFireClicked. In this file only the highlight-with-icon layout wires a tap
        /// to that method, through its TooltipIcon image.
        /// </summary>
        public static readonly BindableProperty ToolTipCommandProperty =
            BindableProperty.Create(propertyName: "ToolTipCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(ActionCell),
                defaultValue: null);

        /// <summary>
        /// Run by PayNowBtnFireClicked. It is reached from the button in the pay-by-bank layout and
        /// from the button in the static promo layout.
        /// </summary>
        public static readonly BindableProperty PayNowCommandProperty =
            BindableProperty.Create(propertyName: "PayNowCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(ActionCell),
                defaultValue: null);

        /// <summary>
        /// Run by LinkFireClicked. In this file that method is reached only from the tap recognizer
        /// that the highlight-link layout attaches.
        /// </summary>
        public static readonly BindableProperty LinkCommandProperty =
            BindableProperty.Create(propertyName: "LinkCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(ActionCell),
                defaultValue: null);

        /// <summary>
        /// The default is written as 16.0 because BindableProperty.Create rejects a default whose
        /// type does not match the return type. An int literal 16 for a double property would fail
        /// there. The same holds for 14.0 and 80d.
        /// </summary>
        public static readonly BindableProperty TitleFontSizeProperty =
            BindableProperty.Create(propertyName: "TitleFontSize",
                returnType: typeof(double),
                declaringType: typeof(PaymentCard),
                defaultValue: 16.0);

        /// <summary>
        /// Registered as "PrimaryDescFontColor". That name is what bindings must target.
        /// </summary>
        public static readonly BindableProperty PrimaryDescColorProperty =
            BindableProperty.Create(propertyName: "PrimaryDescFontColor",
                returnType: typeof(Color),
                declaringType: typeof(PaymentCard),
                defaultValue: Color.FromHex("#172934"));

        /// <summary>
        /// The tooltip icon is shown by default.
        /// </summary>
        public static readonly BindableProperty ShowTooltipProperty =
            BindableProperty.Create(propertyName: "ShowTooltip",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: true);
     
        /// <summary>
        /// The clip is off by default. When it is shown, its colour defaults to red and its text to
        /// empty.
        /// </summary>
        public static readonly BindableProperty ShowClipProperty =
            BindableProperty.Create(propertyName: "ShowClip",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false);

        /// <summary>
        /// The hex string is parsed once, when the static field is initialised. Every card
        /// therefore starts from the same Color value until ClipColor is set.
        /// </summary>
        public static readonly BindableProperty ClipColorProperty =
           BindableProperty.Create(propertyName: "ClipColor",
               returnType: typeof(Color),
               declaringType: typeof(PaymentCard),
               defaultValue: Color.FromHex("#E64948"));

        /// <summary>
        /// Stored exactly as given. Nothing in this file trims, checks or formats the text.
        /// </summary>
        public static readonly BindableProperty ClipTextProperty =
            BindableProperty.Create(propertyName: "ClipText",
                returnType: typeof(string),
                declaringType: typeof(PaymentCard),
                defaultValue: string.Empty);

        /// <summary>
        /// On by default, like ShowArrow and ShowTooltip. Unlike the layout flags below, it has no
        /// change callback, so setting it only updates whatever is bound to it.
        /// </summary>
        public static readonly BindableProperty ShowIconProperty =
            BindableProperty.Create(propertyName: "ShowIcon",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: true);

        /// <summary>
        /// Default card height is 80.
        /// </summary>
        public static readonly BindableProperty CustomHeightProperty =
            BindableProperty.Create(propertyName: "CustomHeight",
                returnType: typeof(double),
                declaringType: typeof(PaymentCard),
                defaultValue: 80d);

        /// <summary>
        /// The arrow is shown by default.
        /// </summary>
        public static readonly BindableProperty ShowArrowProperty =
            BindableProperty.Create(propertyName: "ShowArrow",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: true);

        /// <summary>
        /// Layout flags (this one and all that follow) build their view only when the value becomes
        /// true. Setting one back to false removes nothing. Setting it to true again after a false
        /// adds a second copy.
        /// </summary>
        public static readonly BindableProperty IsPaymentDueCardProperty =
           BindableProperty.Create(propertyName: nameof(IsPaymentDueCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // The new view is placed in Parent, the card's own StackLayout named in its
                    // XAML (it hides Element.Parent), not in the layout that holds the card. The
                    // constructor's InitializeComponent makes it, so a flag set in XAML, before
                    // the card has a parent, finds it.
                    if ((bool)n)
                    {
                        // Resource key is the layout name plus "Key", for example
                        // "PaymentDueCardStackKey". A DataTemplate under this exact key must exist
                        // in this card's Resources.
                        var TemplateName = "PaymentDueCardStack" + "Key";
                        // s is the object whose flag changed. The as cast gives null for anything
                        // that is not a PaymentCard, and the next line would then throw.
                        var PaymentCardView = s as PaymentCard;
          
                        // Parent is read each time the flag turns true. The view therefore goes
                        // into whatever stack Parent holds at that moment.
                        var paymentDueStack = PaymentCardView.Parent;
                        // CreateContent builds a fresh view each time. The result must be a View,
                        // or the cast yields null and Add fails.
                        var paymentDueCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
             
                        // Children.Add appends at the end. If several layout flags are turned on,
                        // their views stack in the order the flags were set. For example,
                        // IsPlainCard and then IsHighlightCard gives the plain view first and the
                        // highlight view below it.
                        paymentDueStack.Children.Add(paymentDueCardView);
                    }
                });

        /// <summary>
        /// Follows the same build-and-append steps as IsPaymentDueCard. Only the template key
        /// differs.
        /// </summary>
        public static readonly BindableProperty IsAutoPayCardProperty =
           BindableProperty.Create(propertyName: nameof(IsAutoPayCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // A change to false skips the block and leaves any view added earlier in
                    // place.
                    if ((bool)n)
                    {
                        // Looks up the template "AutoPayCardStackKey". The built view is added to
                        // the parent stack under the name paymentDueStack, like the payment-due
                        // card.
                        var TemplateName = "AutoPayCardStack" + "Key";
                        // The same as cast as the other handlers. A sender that is not a
                        // PaymentCard makes the lines below throw.
                        var PaymentCardView = s as PaymentCard;
          
                        // Despite the variable name, this is the card's own stack, the same target
                        // the payment-due layout uses.
                        var paymentDueStack = PaymentCardView.Parent;
                        // A missing key, or a resource that is not a DataTemplate, throws here.
                        // The exception comes out of the setter that changed the flag.
                        var paymentDueCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
             
                        // Added beside any views from earlier layouts, so turning on this flag
                        // never replaces a view that is already there.
                        paymentDueStack.Children.Add(paymentDueCardView);
                    }
                });

        /// <summary>
        /// Registered under nameof(ActionCardWithOneRow). Unlike most flags here, its name has no
        /// Is prefix, and bindings must use it exactly like that.
        /// </summary>
        public static readonly BindableProperty ActionCardWithOneRowProperty =
           BindableProperty.Create(propertyName: nameof(ActionCardWithOneRow),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true acts. Setting the same value again raises no change,
                    // so repeated true assignments add nothing.
                    if ((bool)n)
                    {
                        // Looks up "ActionCardWithOneRowStackKey", the resource key named after this
                        // property.
                        var TemplateName = "ActionCardWithOneRowStack" + "Key";
                        // Gets the card that owns the flag, which also owns the Resources searched
                        // below.
                        var PaymentCardView = s as PaymentCard;
          
                        // The card's own stack, not the layout that holds the card.
                        var ActionCardWithOneRowStack = PaymentCardView.Parent;
                        // CreateContent runs on every change to true. The built view is never
                        // cached on the card.
                        var ActionCardWithOneRowView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
             
                        // No reference to the added view is kept, so nothing in this class can
                        // later find or remove it.
                        ActionCardWithOneRowStack.Children.Add(ActionCardWithOneRowView);
                        
                    }
                });

        /// <summary>
        /// The same template-to-parent pattern, using the key "PlainCardStackKey".
        /// </summary>
        public static BindableProperty IsPlainCardProperty =
           BindableProperty.Create(propertyName: nameof(IsPlainCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Same pattern as the layouts above. Only the true branch does any work.
                    if ((bool)n)
                    {
                        // Resolves to "PlainCardStackKey", which must match the x:Key in the
                        // card's Resources exactly, including case.
                        var TemplateName = "PlainCardStack" + "Key";
                        // Same cast as the other handlers. A sender of another type leaves this
                        // null.
                        var PaymentCardView = s as PaymentCard;
                        // The target stack is read on each change to true.
                        var plainCardStack = PaymentCardView.Parent;
                        // Builds a new view each time. A result that is not a View becomes null,
                        // and the Add below fails.
                        var plainCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                        // Appended after any views added earlier.
                        plainCardStack.Children.Add(plainCardView);
                    }
                });

        /// <summary>
        /// Plain action layout. Same build-and-append pattern, with no gesture wiring.
        /// </summary>
        public static readonly BindableProperty IsPlainActionCardProperty =
           BindableProperty.Create(propertyName: nameof(IsPlainActionCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true builds anything. A change to false leaves the stack as
                    // it is.
                    if ((bool)n)
                    {
                        // Resolves to "PlainActionCardStackKey".
                        var TemplateName = "PlainActionCardStack" + "Key";
                        // The owning card, used both for the Resources lookup and for the target
                        // stack.
                        var PaymentCardView = s as PaymentCard;

                        // The card's own stack receives the new view.
                        var plainActionCardStack = PaymentCardView.Parent;
                        // Throws if "PlainActionCardStackKey" is missing from the card's Resources
                        // or holds something other than a DataTemplate.
                        var plainActionCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;

                        // Added last, so it appears below any earlier layout views.
                        plainActionCardStack.Children.Add(plainActionCardView);
                    }
                });

        /// <summary>
        /// One-row plain action layout, following the same flow as the plain action layout with a
        /// different template.
        /// </summary>
        public static readonly BindableProperty IsPlainActionCardWithOneRowProperty =
           BindableProperty.Create(propertyName: nameof(IsPlainActionCardWithOneRow),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true acts.
                    if ((bool)n)
                    {
                        // Resolves to "PlainActionCardWithOneRowStackKey".
                        var TemplateName = "PlainActionCardWithOneRowStack" + "Key";
                        // The card whose flag changed.
                        var PaymentCardView = s as PaymentCard;
                   
                        // The view goes into the card's own stack, not the one that holds the
                        // card.
                        var plainActionCardWithOneRowStack = PaymentCardView.Parent;
                        // A fresh view per change to true. Nothing is reused between builds.
                        var plainActionCardWithOneRowView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                       
                        // Appended at the end of the card's stack.
                        plainActionCardWithOneRowStack.Children.Add(plainActionCardWithOneRowView);
                    }
                });

        /// <summary>
        /// Registered as "IsCardWithActionIcon". The template key is "CardWithActionIconGridKey".
        /// </summary>
        public static readonly BindableProperty IsCardWithIconProperty =
           BindableProperty.Create(propertyName: "IsCardWithActionIcon",
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true builds the view. The CLR property for this flag is
                    // IsCardWithActionIcon.
                    if ((bool)n)
                    {
                        // The template suffix is "Grid", not "Stack". The key must match the
                        // resource exactly.
                        var TemplateName = "CardWithActionIconGrid" + "Key";
                        // The card that owns this flag.
                        var PaymentCardView = s as PaymentCard;
                   
                        // The target is the card's stack, even though this template's own root
                        // uses a Grid suffix in its key.
                        var CardWithIconStack = PaymentCardView.Parent;
                        // Built from the template with no named elements looked up, so the
                        // template needs no particular names.
                        var CardWithIconView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                       
                        // Added after any earlier layout views.
                        CardWithIconStack.Children.Add(CardWithIconView);
                    }
                });

        /// <summary>
        /// Highlight layout with no gesture wiring. Its accent colour property, CardHighlightColor,
        /// is declared separately above.
        /// </summary>
        public static readonly BindableProperty IsHighlightCardProperty =
           BindableProperty.Create(propertyName: nameof(IsHighlightCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true builds and adds the view.
                    if ((bool)n)
                    {
                        // Resolves to "HighlightCardGridKey".
                        var TemplateName = "HighlightCardGrid" + "Key";
                        // The owning card.
                        var PaymentCardView = s as PaymentCard;
             
                        // The card's own stack.
                        var HighlightCardStack = PaymentCardView.Parent;
                        // Throws if the key is missing, and the error comes out of the flag's
                        // setter.
                        var HighlightCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                   
                        // Appended after any earlier views.
                        HighlightCardStack.Children.Add(HighlightCardView);
                    }
                });

        /// <summary>
        /// Registered under nameof(IsHighlightLinkCard). Its handler is the only one here that
        /// checks the platform.
        /// </summary>
        public static readonly BindableProperty IsHighlightLinkCardProperty =
           BindableProperty.Create(propertyName: nameof(IsHighlightLinkCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // This layout is the only one whose link tap is wired in code. The tap target
                    // depends on the platform, so the template must hold both named elements.
                    if ((bool)n)
                    {
                        // Resolves to "HighlightLinkCardStackKey".
                        var TemplateName = "HighlightLinkCardStack" + "Key";
                        // The card is captured by the tap lambdas below, so it must be resolved
                        // before they are made.
                        var PaymentCardView = s as PaymentCard;
               
                        // The card's own stack, filled last, after the gesture is attached.
                        var HighlightLinkCardStack = PaymentCardView.Parent;
                        // The built view must contain the named element for the current platform
                        // before the lookups below run.
                        var HighlightLinkCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
 
                        // On iOS the tap goes on the Label named "LinkLabel". On other platforms
                        // it goes on the Span named "LinkSpanStrip". If the expected name is
                        // missing from the template, FindByName returns null and adding the
                        // recognizer throws.
                        if (Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
                        {
              
                            // The lambda captures PaymentCardView, so a tap calls back into this
                            // card even though the view lives in the parent stack.
                            var linkTapped = new TapGestureRecognizer();
                            // The lambda's parameters shadow the outer s. Inside it, s is the
                            // tap's sender, not the card. The card comes from the captured
                            // PaymentCardView.
                            linkTapped.Tapped += (s, e) => { PaymentCardView.LinkFireClicked(); };
                            // FindByName searches the name scope of the built view, so "LinkLabel"
                            // must be declared inside the template itself.
                            HighlightLinkCardView.FindByName<Label>("LinkLabel").GestureRecognizers.Add(linkTapped);
                        }
                        else
                        {
                            // A separate recognizer is made on this branch. Only one recognizer is
                            // attached per build, on whichever element matches the platform.
                            var linkTapped = new TapGestureRecognizer();
                            // Same routing as the other branch: a tap ends in LinkFireClicked and
                            // so in LinkCommand.
                            linkTapped.Tapped += (s, e) => { PaymentCardView.LinkFireClicked(); };
                            // A Span carries its own GestureRecognizers, so the tap is tied to
                            // that span's text rather than to the whole label.
                            HighlightLinkCardView.FindByName<Span>("LinkSpanStrip").GestureRecognizers.Add(linkTapped);
                        }
               
                        // Gestures are attached before the view goes into the parent, so the link
                        // works from the first layout pass.
                        HighlightLinkCardStack.Children.Add(HighlightLinkCardView);
                    }
                });

        /// <summary>
        /// Highlight layout with an icon. This is the only layout here that wires a tooltip tap.
        /// </summary>
        public static readonly BindableProperty IsHighlightCardWithIconProperty =
           BindableProperty.Create(propertyName: nameof(IsHighlightCardWithIcon),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true acts. Each rebuild attaches a new recognizer to a new
                    // image.
                    if ((bool)n)
                    {
                        // Resolves to "HighlightCardWithIconGridKey".
                        var TemplateName = "HighlightCardWithIconGrid" + "Key";
                        // The card captured by the tooltip lambda below.
                        var PaymentCardView = s as PaymentCard;
                        // The card's own stack receives the view.
                        var HighlightCardWithIconStack = PaymentCardView.Parent;
                        // Built first, so the named image can be looked up before the view is
                        // shown.
                        var HighlightCardWithIconView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                      
                        // A tap on the "TooltipIcon" image calls TooltipFireClicked on this card.
                        // If the template has no image by that name, this throws before the view
                        // is added.
                        var tooltipTapped = new TapGestureRecognizer();
                        // The lambda's s is the tap sender. It reaches the card through the
                        // captured PaymentCardView.
                        tooltipTapped.Tapped += (s, e) => { PaymentCardView.TooltipFireClicked(); };
                      
                        // The recognizer is added to the image's list alongside any recognizers
                        // the template already declares.
                        HighlightCardWithIconView.FindByName<Image>("TooltipIcon").GestureRecognizers.Add(tooltipTapped);
               
                        // Added after the tap is wired, so the icon responds as soon as it is
                        // shown.
                        HighlightCardWithIconStack.Children.Add(HighlightCardWithIconView);
                    }
                });

        /// <summary>
        /// Badge variant of the highlight-with-icon layout, following the plain build-and-append
        /// pattern.
        /// </summary>
        public static readonly BindableProperty IsHighlightCardWithIconWithBadgeProperty =
           BindableProperty.Create(propertyName: nameof(IsHighlightCardWithIconWithBadge),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true builds the view.
                    if ((bool)n)
                    {
                        // Unlike the plain highlight-with-icon layout, this one wires no tooltip
                        // tap. The template key is "HighlightCardWithIconWithBadgeGridKey".
                        var TemplateName = "HighlightCardWithIconWithBadgeGrid" + "Key";
                       
                        // The card that owns the flag.
                        var PaymentCardView = s as PaymentCard;
                        // The card's own stack.
                        var HighlightCardWithIconWithBadgeStack = PaymentCardView.Parent;
                        // No named elements are looked up, so the template needs no particular
                        // names.
                        var HighlightCardWithIconWithBadgeView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;

                        // Appended after any earlier layout views.
                        HighlightCardWithIconWithBadgeStack.Children.Add(HighlightCardWithIconWithBadgeView);
                    }
                });

        /// <summary>
        /// The field is named IsPayByBankProperty, while its CLR property is IsPayByBankCard. Code
        /// that refers to the field must use the shorter name.
        /// </summary>
        public static readonly BindableProperty IsPayByBankProperty =
           BindableProperty.Create(propertyName: nameof(IsPayByBankCard),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true builds the view and wires its button.
                    if ((bool)n)
                    {
                        // Registered as "IsPayByBankCard". The template must contain an
                        // LanmerixButton named "PayNowButton".
                        var TemplateName = "PayByBankCardGrid" + "Key";
                        // Captured by the Clicked lambda below.
                        var PaymentCardView = s as PaymentCard;
                        // The card's own stack.
                        var PayByBankCardStack = PaymentCardView.Parent;
                        // A new view per change to true, so each build has its own PayNowButton
                        // instance.
                        var PayByBankCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                        
                        // If the name is missing, PayNowBtn is null, and the subscription below
                        // throws before the view is added.
                        var PayNowBtn = PayByBankCardView.FindByName<LanmerixButton>("PayNowButton");
                        // Each build adds its own Clicked handler to its own new button. A second
                        // build therefore fires PayNowBtnFireClicked from two separate buttons,
                        // not twice from one.
                        PayNowBtn.Clicked += (a, e) => PaymentCardView.PayNowBtnFireClicked();
                        
                        // Added only after the button is wired.
                        PayByBankCardStack.Children.Add(PayByBankCardView);
                    }
                });

        /// <summary>
        /// The field says WithThreeRows, while the registered and CLR name is
        /// IsHighlightCardWithThreeRows.
        /// </summary>
        public static readonly BindableProperty IsHighlightWithThreeRowsProperty =
           BindableProperty.Create(propertyName: nameof(IsHighlightCardWithThreeRows),
                returnType: typeof(bool),
                declaringType: typeof(PaymentCard),
                defaultValue: false,
                defaultBindingMode: BindingMode.Default,
                propertyChanged: (s, o, n) =>
                {
                    // Only a change to true acts.
                    if ((bool)n)
                    {
                        // Registered as "IsHighlightCardWithThreeRows". The template key is
                        // "HighlightCardWithThreeRowsStackKey".
                        var TemplateName = "HighlightCardWithThreeRowsStack" + "Key";
                        // The card that owns the flag.
                        var PaymentCardView = s as PaymentCard;
                  
                        // The card's own stack.
                        var HighlightCardWithThreeRowsStack = PaymentCardView.Parent;
                        // Throws from the setter if the key is missing or is not a DataTemplate.
                        var HighlightCardWithThreeRowsView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
                      
                        // Appended after any earlier views.
                        HighlightCardWithThreeRowsStack.Children.Add(HighlightCardWithThreeRowsView);
                    }
                });

        /// <summary>
        /// Two-column layout with no gesture wiring.
        /// </summary>
        public static readonly BindableProperty IsSimpleTwoColumnCardProperty =
            BindableProperty.Create(propertyName: nameof(IsSimpleTwoColumnCard),
                 returnType: typeof(bool),
                 declaringType: typeof(PaymentCard),
                 defaultValue: false,
                 defaultBindingMode: BindingMode.Default,
                 propertyChanged: (s, o, n) =>
                 {
                     // Only a change to true builds the view.
                     if ((bool)n)
                     {
                         // The same pattern, using the key "SimpleTwoColumnCardGridKey".
                         var TemplateName = "SimpleTwoColumnCardGrid" + "Key";
                   
                         // The card whose flag changed.
                         var PaymentCardView = s as PaymentCard;
                         // The card's own stack.
                         var SimpleTwoColumnCardStack = PaymentCardView.Parent;
                         // A fresh view from the template each time.
                         var SimpleTwoColumnCardView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;

                         // Added at the end of the card's stack.
                         SimpleTwoColumnCardStack.Children.Add(SimpleTwoColumnCardView);
                     }
                 });

        /// <summary>
        /// Static promo layout. It wires its own pay button, separate from the pay-by-bank
        /// layout's.
        /// </summary>
        public static readonly BindableProperty IsStaticPayItPromoProperty =
            BindableProperty.Create(propertyName: nameof(IsStaticPayItPromo),
                 returnType: typeof(bool),
                 declaringType: typeof(PaymentCard),
                 defaultValue: false,
                 defaultBindingMode: BindingMode.Default,
                 propertyChanged: (s, o, n) =>
                 {
                     // Only a change to true builds and wires the view.
                     if ((bool)n)
                     {
                         // Resolves to "StaticPayItPromoStackKey".
                         var TemplateName = "StaticPayItPromoStack" + "Key";
                         // Captured by the button handler below.
                         var PaymentCardView = s as PaymentCard;
                    
                         // The card's own stack.
                         var StaticPayItPromoStack = PaymentCardView.Parent;
                         // Built before the named button lookup, which searches inside this new
                         // view.
                         var StaticPayItPromoView = ((DataTemplate)PaymentCardView.Resources[TemplateName]).CreateContent() as View;
       
                         // The button is named "PayNowButtonBlue" here, not "PayNowButton". Both
                         // routes end in PayNowBtnFireClicked.
                         var PayNowBtn = StaticPayItPromoView.FindByName<LanmerixButton>("PayNowButtonBlue");
                         // Each promo build gets its own handler on its own button, and every
                         // click reaches this card's PayNowCommand.
                         PayNowBtn.Clicked += (a, e) => PaymentCardView.PayNowBtnFireClicked();
                  
                         // Added after the button is wired.
                         StaticPayItPromoStack.Children.Add(StaticPayItPromoView);
                     }
                 });


        // CLR properties of the bindable properties above, under the names they are registered with.
        public bool CanShowRecommend { get => (bool)GetValue(CanShowRecommendProperty); set => SetValue(CanShowRecommendProperty, value); }
        /// <summary>
        /// Each getter casts GetValue straight to the registered return type. SetValue has already
        /// checked values against that type.
        /// </summary>
        public string RecommendText { get => (string)GetValue(RecommendTextProperty); set => SetValue(RecommendTextProperty, value); }
        public Color CardColor { get => (Color)GetValue(CardColorProperty); set => SetValue(CardColorProperty, value); }
        public Color CardBorderColor { get => (Color)GetValue(CardBorderColorProperty); set => SetValue(CardBorderColorProperty, value); }
        public Color CardHighlightColor { get => (Color)GetValue(CardHighlightColorProperty); set => SetValue(CardHighlightColorProperty, value); }
        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string PrimaryDesc { get => (string)GetValue(PrimaryDescProperty); set => SetValue(PrimaryDescProperty, value); }
        public string SecondaryDesc { get => (string)GetValue(SecondaryDescProperty); set => SetValue(SecondaryDescProperty, value); }
        public string AdditionalDesc { get => (string)GetValue(AdditionalDescProperty); set => SetValue(AdditionalDescProperty, value); }
        public bool HasAdditionalDesc { get => (bool)GetValue(HasAdditionalDescProperty); set => SetValue(HasAdditionalDescProperty, value); }
        public bool ShowLink { get => (bool)GetValue(ShowLinkProperty); set => SetValue(ShowLinkProperty, value); }
        public bool HideLink { get => (bool)GetValue(HideLinkProperty); set => SetValue(HideLinkProperty, value); }
        /// <summary>
        /// The CLR name matches the registered name "ActionIconSource", while the field is
        /// ActionIconProperty.
        /// </summary>
        public string ActionIconSource { get => (string)GetValue(ActionIconProperty); set => SetValue(ActionIconProperty, value); }
        public double PrimaryDescFontSize { get => (double)GetValue(PrimaryDescFontSizeProperty); set => SetValue(PrimaryDescFontSizeProperty, value); }
        public ICommand CardCommand { get => (ICommand)GetValue(CardCommandProperty); set => SetValue(CardCommandProperty, value); }
        public ICommand ToolTipCommand { get => (ICommand)GetValue(ToolTipCommandProperty); set => SetValue(ToolTipCommandProperty, value); }
        public ICommand PayNowCommand { get => (ICommand)GetValue(PayNowCommandProperty); set => SetValue(PayNowCommandProperty, value); }
        public ICommand LinkCommand { get => (ICommand)GetValue(LinkCommandProperty); set => SetValue(LinkCommandProperty, value); }
        public double TitleFontSize { get => (double)GetValue(TitleFontSizeProperty); set => SetValue(TitleFontSizeProperty, value); }
        /// <summary>
        /// Reads PrimaryDescColorProperty, which is registered under this CLR name,
        /// PrimaryDescFontColor.
        /// </summary>
        public Color PrimaryDescFontColor { get => (Color)GetValue(PrimaryDescColorProperty); set => SetValue(PrimaryDescColorProperty, value); }
        public bool ShowTooltip { get => (bool)GetValue(ShowTooltipProperty); set => SetValue(ShowTooltipProperty, value); }
        public bool ShowClip { get => (bool)GetValue(ShowClipProperty); set => SetValue(ShowClipProperty, value); }
        public Color ClipColor { get => (Color)GetValue(ClipColorProperty); set => SetValue(ClipColorProperty, value); }
        public string ClipText { get => (string)GetValue(ClipTextProperty); set => SetValue(ClipTextProperty, value); }
        public bool ShowIcon { get => (bool)GetValue(ShowIconProperty); set => SetValue(ShowIconProperty, value); }
        public double CustomHeight { get => (double)GetValue(CustomHeightProperty); set => SetValue(CustomHeightProperty, value); }
        public bool ShowArrow { get => (bool)GetValue(ShowArrowProperty); set => SetValue(ShowArrowProperty, value); }
        /// <summary>
        /// Setting this in code goes through SetValue, so it runs the change callback and adds the
        /// view just as a XAML or binding change would.
        /// </summary>
        public bool IsPaymentDueCard { get => (bool)GetValue(IsPaymentDueCardProperty); set => SetValue(IsPaymentDueCardProperty, value); }
        public bool IsAutoPayCard { get => (bool)GetValue(IsAutoPayCardProperty); set => SetValue(IsAutoPayCardProperty, value); }
        public bool ActionCardWithOneRow { get => (bool)GetValue(ActionCardWithOneRowProperty); set => SetValue(ActionCardWithOneRowProperty, value); }
        public bool IsPlainCard { get => (bool)GetValue(IsPlainCardProperty); set => SetValue(IsPlainCardProperty, value); }
        public bool IsPlainActionCard { get => (bool)GetValue(IsPlainActionCardProperty); set => SetValue(IsPlainActionCardProperty, value); }
        public bool IsPlainActionCardWithOneRow { get => (bool)GetValue(IsPlainActionCardWithOneRowProperty); set => SetValue(IsPlainActionCardWithOneRowProperty, value); }
        /// <summary>
        /// Backed by IsCardWithIconProperty, registered as IsCardWithActionIcon.
        /// </summary>
        public bool IsCardWithActionIcon { get => (bool)GetValue(IsCardWithIconProperty); set => SetValue(IsCardWithIconProperty, value); }
        public bool IsHighlightCard { get => (bool)GetValue(IsHighlightCardProperty); set => SetValue(IsHighlightCardProperty, value); }
        public bool IsHighlightLinkCard { get => (bool)GetValue(IsHighlightLinkCardProperty); set => SetValue(IsHighlightLinkCardProperty, value); }
        public bool IsHighlightCardWithIcon { get => (bool)GetValue(IsHighlightCardWithIconProperty); set => SetValue(IsHighlightCardWithIconProperty, value); }
        public bool IsHighlightCardWithIconWithBadge { get => (bool)GetValue(IsHighlightCardWithIconWithBadgeProperty); set => SetValue(IsHighlightCardWithIconWithBadgeProperty, value); }
        /// <summary>
        /// Backed by IsPayByBankProperty.
        /// </summary>
        public bool IsPayByBankCard { get => (bool)GetValue(IsPayByBankProperty); set => SetValue(IsPayByBankProperty, value); }
        /// <summary>
        /// Backed by IsHighlightWithThreeRowsProperty.
        /// </summary>
        public bool IsHighlightCardWithThreeRows { get => (bool)GetValue(IsHighlightWithThreeRowsProperty); set => SetValue(IsHighlightWithThreeRowsProperty, value); }
        public bool IsSimpleTwoColumnCard { get => (bool)GetValue(IsSimpleTwoColumnCardProperty); set => SetValue(IsSimpleTwoColumnCardProperty, value); }
        /// <summary>
        /// The last layout flag. Its setter triggers the promo build and button wiring when the
        /// value changes to true.
        /// </summary>
        public bool IsStaticPayItPromo { get => (bool)GetValue(IsStaticPayItPromoProperty); set => SetValue(IsStaticPayItPromoProperty, value); }

        /// <summary>
        /// Private, and called only from the tap recognizers built in the highlight-link handler.
        /// </summary>
        private void LinkFireClicked() => Execute(LinkCommand);

        /// <summary>
        /// Private, and called only from the TooltipIcon tap in the highlight-with-icon handler.
        /// </summary>
        private void TooltipFireClicked() => Execute(ToolTipCommand);

        /// <summary>
        /// Shared by the pay-by-bank and static promo buttons, so both routes run the same
        /// PayNowCommand.
        /// </summary>
        private void PayNowBtnFireClicked() => Execute(PayNowCommand);

        /// <summary>
        /// Guards every command call, so the tap and click handlers need no null checks of their
        /// own.
        /// </summary>
        private void Execute(ICommand command)
        {
            // A null command makes the left side null, and null == true is false, so nothing runs.
            // A command whose CanExecute returns false is skipped. Only a true answer leads to
            // Execute, which gets the same CommandParameter.
            if (command?.CanExecute(CommandParameter) == true)
                command.Execute(CommandParameter);
        }
    }
}
