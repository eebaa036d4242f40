/*
 * Builds a payment result page entirely in code: it registers data templates, a template selector,
 * converters and styles as page resources, then lays out an image bound to ImageSrc above a stack
 * whose items come from ResultViewModel. For each item, the selector picks one of seven templates.
 * When the bound view model asks for the loading animation, the page shows the loader and sends a
 * browser-launch message to check the payment status.
 */
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Converters;
using Lanmerix.Mobile.UI.Core.Messages;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Payments;

public partial class PayitPaymentResult : LanmerixContentPage
{
	public PayitPaymentResult()
	{
		InitializeComponent();
                // If no view model is bound yet, the null-conditional yields null, the comparison
                // is false, and no status check runs.
                if (ResultPageViewModel?.ShowLoadingAnimation == true)
                {
                    PerformStatusMessageCheck();
                }
            }


            private PayitPaymentResultViewModel ResultPageViewModel => BindingContext as PayitPaymentResultViewModel;

            private static string APIBaseUrl => BuildData.Instance.Constants.ApiMain;

            private static string PayitPaymentMiScope2Url => BuildData.Instance.Constants.PayitPaymentMiScope2Url;

            // The result templates: Approved, pending (status unknown), customer aborted and
            // technical error have their own layouts; rejected, not processed and other errors
            // share the failed-payment layout.
            private object LoadPayitApprovedTemplate() => new ApprovedPaymentTemplate { root = this }.LoadDataTemplate();

            private object LoadPayitRejectedTemplate() => LoadFailedResultTemplate();

            private object LoadPayitPaymentNotProcessedTemplate() => LoadFailedResultTemplate();

            private object LoadPayitPaymentStatusUnknownTemplate() => new PendingPaymentTemplate { root = this }.LoadDataTemplate();

            /// <summary>
            /// Uses the page's own LoadDataTemplate rather than a separate template class.
            /// </summary>
            private object LoadPayitCustomerAbortedJourneyTemplate() => LoadDataTemplate();

            private object LoadPayitTechnicalErrorTemplate() => new TechnicalErrorTemplate { root = this }.LoadDataTemplate();

            private object LoadPayitOtherErrorTemplate() => LoadFailedResultTemplate();

            public void PerformStatusMessageCheck()
            {

                Debug.WriteLine("Checking Status");

                WeakReferenceMessenger.Default.Send<string>("ShowLoader");

                // ApiMain is joined to the path with no separator added, and every call appends a
                // fresh correlation GUID.
                string uri = PayitPaymentMiScope2Url + "?ParticipantSessionId=" + ResultPageViewModel.PayitParticipantSessionId + "&MiScopeRedirectUrl=" + APIBaseUrl + "LanmerixMobilePlatformApis/payments/PayitAcceptMiScopePaymentResponse&CorrelationGuid=" + Guid.NewGuid().ToString();
                WeakReferenceMessenger.Default.Send(new LaunchBrowserMessage(uri));


            }

            /// <summary>
            /// Each template is registered under a key and also handed to the selector; derived
            /// styles name their parent by BaseResourceKey, so renaming a key affects them.
            /// </summary>
            private void InitializeComponent()
            {
                Resources = new ResourceDictionary();

                var approvedTemplate = new DataTemplate(LoadPayitApprovedTemplate);
                Resources.Add("payitApprovedTemplate", approvedTemplate);
                var rejectedTemplate = new DataTemplate(LoadPayitRejectedTemplate);
                Resources.Add("payitRejectedTemplate", rejectedTemplate);
                var paymentNotProcessedTemplate = new DataTemplate(LoadPayitPaymentNotProcessedTemplate);
                Resources.Add("payitPaymentNotProcessedTemplate", paymentNotProcessedTemplate);
                var paymentStatusUnknownTemplate = new DataTemplate(LoadPayitPaymentStatusUnknownTemplate);
                Resources.Add("payitPaymentStatusUnknownTemplate", paymentStatusUnknownTemplate);
                var customerAbortedJourneyTemplate = new DataTemplate(LoadPayitCustomerAbortedJourneyTemplate);
                Resources.Add("payitCustomerAbortedJourneyTemplate", customerAbortedJourneyTemplate);
                var technicalErrorTemplate = new DataTemplate(LoadPayitTechnicalErrorTemplate);
                Resources.Add("payitTechnicalErrorTemplate", technicalErrorTemplate);
                var otherErrorTemplate = new DataTemplate(LoadPayitOtherErrorTemplate);
                Resources.Add("payitOtherErrorTemplate", otherErrorTemplate);

                var resultTemplateSelector = new PayitResultDataTemplateSelector
                {
                    PayitApprovedTemplate = approvedTemplate,
                    PayitRejectedTemplate = rejectedTemplate,
                    PayitPaymentNotProcessedTemplate = paymentNotProcessedTemplate,
                    PayitPaymentStatusUnknownTemplate = paymentStatusUnknownTemplate,
                    PayitCustomerAbortedJourneyTemplate = customerAbortedJourneyTemplate,
                    PayitTechnicalErrorTemplate = technicalErrorTemplate,
                    PayitOtherErrorTemplate = otherErrorTemplate
                };
                Resources.Add("payitResultDataTemplateSelector", resultTemplateSelector);

                Resources.Add("inverter", new InverseBoolConverter());
                Resources.Add("ConvertFormattedAmount", new FormattedAmountConverter());
                Resources.Add("ConvertPaymentChoiceToColor", new PaymentChoiceToColorConverter());
                Resources.Add("ConvertPaymentChoiceToIntro", new PaymentChoiceToIntroConverter());
                Resources.Add("ConvertPaymentChoiceToTitle", new PaymentChoiceToTitleConverter());
                Resources.Add("ConvertPaymentChoiceToLongDescription", new PaymentChoiceToLongDescriptionConverter());

                var payitBaseButtonStyle = new Style(typeof(LanmerixButton))
                {
                    BaseResourceKey = "DoneButton",
                    Setters =
                    {
                        new Setter { Property = LanmerixButton.FontSizeProperty, Value = new OnSize<double> { Tiny = 16d, Small = 18d, Medium = 20d, Large = 22d } },
                        new Setter { Property = LanmerixButton.TextColorProperty, Value = FindStaticResource("GlobalColorTextDefaultLight") }
                    }
                };
                Resources.Add("PayitBaseButtonStyle", payitBaseButtonStyle);

                var anotherAccountButtonStyle = new Style(typeof(LanmerixButton))
                {
                    BaseResourceKey = "PayitBaseButtonStyle",
                    Setters =
                    {
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new OnSize<Thickness>
                            {
                                Tiny = new Thickness(10d, 0d, 10d, 5d),
                                Small = new Thickness(10d, 0d, 10d, 5d),
                                Medium = new Thickness(10d, 0d, 10d, 8d),
                                Large = new Thickness(10d, 0d, 10d, 8d)
                            }
                        }
                    }
                };
                Resources.Add("ButtonanotheraccStyle", anotherAccountButtonStyle);

                var closeButtonStyle = new Style(typeof(LanmerixButton))
                {
                    BaseResourceKey = "PayitBaseButtonStyle",
                    Setters =
                    {
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new OnSize<Thickness>
                            {
                                Tiny = new Thickness(10d, 0d, 10d, 20d),
                                Small = new Thickness(10d, 0d, 10d, 15d),
                                Medium = new Thickness(10d, 0d, 10d, 20d),
                                Large = new Thickness(10d, 0d, 10d, 20d)
                            }
                        }
                    }
                };
                Resources.Add("ButtoncloseStyle", closeButtonStyle);

                var closeWhiteButtonStyle = new Style(typeof(LanmerixButton))
                {
                    BaseResourceKey = "PayitBaseButtonStyle",
                    Setters =
                    {
                        new Setter { Property = VisualElement.BackgroundColorProperty, Value = Colors.White },
                        new Setter { Property = LanmerixButton.TextColorProperty, Value = FindStaticResource("GlobalColorTextBlack") },
                        new Setter { Property = RoundedContentView.BorderColorProperty, Value = FindStaticResource("PayitBorderColor") },
                        new Setter { Property = RoundedContentView.BorderWidthProperty, Value = 1d },
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new OnSize<Thickness>
                            {
                                Tiny = new Thickness(10d, 0d, 10d, 20d),
                                Small = new Thickness(10d, 0d, 10d, 15d),
                                Medium = new Thickness(10d, 0d, 10d, 20d),
                                Large = new Thickness(10d, 0d, 10d, 20d)
                            }
                        }
                    }
                };
                Resources.Add("ButtoncloseWhiteStyle", closeWhiteButtonStyle);

                var imageStyle = new Style(typeof(Image))
                {
                    Setters =
                    {
                        new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.EndAndExpand },
                        new Setter { Property = VisualElement.HeightRequestProperty, Value = new OnSize<double> { Tiny = 85d, Small = 90d, Medium = 100d, Large = 100d } },
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new OnPlatform<Thickness>
                            {
                                Platforms =
                                {
                                    new On
                                    {
                                        Platform = new List<string> { "iOS" },
                                        Value = new OnSize<Thickness>
                                        {
                                            Tiny = new Thickness(0d, 0d, 0d, 15d),
                                            Small = new Thickness(0d, 0d, 0d, 20d),
                                            Medium = new Thickness(0d, 0d, 0d, 30d),
                                            Large = new Thickness(0d, 0d, 0d, 40d)
                                        }
                                    },
                                    new On
                                    {
                                        Platform = new List<string> { "Android" },
                                        Value = new OnSize<Thickness>
                                        {
                                            Tiny = new Thickness(0d, 0d, 0d, 15d),
                                            Small = new Thickness(0d, 0d, 0d, 20d),
                                            Medium = new Thickness(0d, 0d, 0d, 30d),
                                            Large = new Thickness(0d, 0d, 0d, 40d)
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
                Resources.Add("ImageStyle", imageStyle);

                var payitBaseLabelStyle = new Style(typeof(Label))
                {
                    Setters =
                    {
                        new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.StartAndExpand },
                        new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                        new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Center },
                        new Setter { Property = Label.TextColorProperty, Value = FindStaticResource("GlobalColorTextBlack") }
                    }
                };
                Resources.Add("PayitBaseLabelStyle", payitBaseLabelStyle);

                var primaryLabelStyle = new Style(typeof(Label))
                {
                    BaseResourceKey = "PayitBaseLabelStyle",
                    Setters =
                    {
                        new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                        new Setter { Property = Label.FontSizeProperty, Value = new OnSize<double> { Tiny = 18d, Small = 20d, Medium = 22d, Large = 22d } },
                        new Setter
                        {
                            Property = View.MarginProperty,
                            Value = new OnPlatform<Thickness>
                            {
                                Platforms =
                                {
                                    new On
                                    {
                                        Platform = new List<string> { "iOS" },
                                        Value = new OnSize<Thickness>
                                        {
                                            Tiny = new Thickness(0d, 3d, 0d, 5d),
                                            Small = new Thickness(0d, 5d, 0d, 8d),
                                            Medium = new Thickness(0d, 24d, 0d, 20d),
                                            Large = new Thickness(0d, 34d, 0d, 30d)
                                        }
                                    },
                                    new On
                                    {
                                        Platform = new List<string> { "Android" },
                                        Value = new OnSize<Thickness>
                                        {
                                            Tiny = new Thickness(0d, 3d, 0d, 5d),
                                            Small = new Thickness(0d, 5d, 0d, 8d),
                                            Medium = new Thickness(0d, 24d, 0d, 20d),
                                            Large = new Thickness(0d, 34d, 0d, 30d)
                                        }
                                    }
                                }
                            }
                        }
                    }
                };
                Resources.Add("PrimaryLabel", primaryLabelStyle);

                var secondaryLabelStyle = new Style(typeof(Label))
                {
                    BaseResourceKey = "PayitBaseLabelStyle",
                    Setters =
                    {
                        new Setter { Property = Label.FontSizeProperty, Value = new OnSize<double> { Tiny = 12d, Small = 14d, Medium = 16d, Large = 18d } }
                    }
                };
                Resources.Add("SecondaryLabel", secondaryLabelStyle);

                var secondaryLabelHeaderStyle = new Style(typeof(Label))
                {
                    BaseResourceKey = "PayitBaseLabelStyle",
                    Setters =
                    {
                        new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold },
                        new Setter { Property = Label.FontSizeProperty, Value = new OnSize<double> { Tiny = 12d, Small = 14d, Medium = 16d, Large = 18d } }
                    }
                };
                Resources.Add("SecondaryLabelHeader", secondaryLabelHeaderStyle);

                var additionalLabelStyle = new Style(typeof(Label))
                {
                    BaseResourceKey = "PayitBaseLabelStyle",
                    Setters =
                    {
                        new Setter { Property = Label.FontSizeProperty, Value = new OnSize<double> { Tiny = 12d, Small = 14d, Medium = 16d, Large = 18d } }
                    }
                };
                Resources.Add("AdditionalLabel", additionalLabelStyle);

                SetValue(LanmerixContentPage.HasBackButtonProperty, false);
                AutomationId = "PayitPaymentResultPage";

                var contentGrid = new Grid
                {
                    RowSpacing = 1d,
                    Margin = new Thickness(25d, 0d, 25d, 0d),
                    RowDefinitions =
                    {
                        new RowDefinition(new GridLength(30d, GridUnitType.Star)),
                        new RowDefinition(new GridLength(70d, GridUnitType.Star))
                    }
                };

                var resultImage = new Image { Style = imageStyle };
                Grid.SetRow(resultImage, 0);
                resultImage.SetBinding(Image.SourceProperty, "ImageSrc");
                contentGrid.Children.Add(resultImage);

                var resultLayout = new StackLayout();
                resultLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ResultViewModel");
                BindableLayout.SetItemTemplateSelector(resultLayout, resultTemplateSelector);
                Grid.SetRow(resultLayout, 1);
                contentGrid.Children.Add(resultLayout);

                var scrollView = new ScrollView { Content = contentGrid };
                SetValue(LanmerixContentPage.InnerContentProperty, scrollView);
            }

            /// <summary>
            /// Looks in page resources first, then application resources; a missing key throws
            /// during construction.
            /// </summary>
            private object FindStaticResource(string key)
            {
                if (Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return value;
                }
                throw new KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
