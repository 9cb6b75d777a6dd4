<%@ Control Language="C#" AutoEventWireup="true" Inherits="LanraVex.Modules.LanraVexGallery.DesktopModules_LanraVexGallery_Controls_VideoGallery" %>
<%= ModulNr %>"></a>
<asp:Literal ID="ltOpenImage" runat="server" />
<asp:Panel ID="pnlVideoGallery" runat="server">
    <div class="<%= CssClass %>">
        <asp:Label ID="lblVGTitle" runat="server" CssClass="VGTitle" />
        <asp:Label ID="lblVGDescription" runat="server" CssClass="VGDescription" />
        <asp:DataList ID="dlVideos" runat="server" RepeatDirection="Horizontal" CssClass="VGList" OnItemCreated="dlVideos_ItemCreated" OnItemDataBound="dlVideos_ItemDataBound">
            <ItemTemplate>
                <div class="VGItem" style="width:<%# moduleSettings.SSImageWidth %>px">
                    <asp:PlaceHolder runat="server" Visible='<%# ToDisplayBits("Embed", Eval("MediaType"), Eval("Info")) %>'>
                        <div class="VGEmbed" style="height:<%# VGheightForced %>px"><%# FixProtocol(RepVidNames(Eval("Info"), Eval("FileName"))) %></div>
                        <asp:Label ID="mediaTitle" runat="server" CssClass="VGMediaTitle" Visible='<%# TitleToDisplay(Eval("Title")) %>' Text='<%# ShowTitle(Eval("Title")) %>' />
                        <asp:Label ID="mediaDescription" runat="server" CssClass="VGMediaDescription" Visible='<%# DescriptionToDisplay(Eval("Description")) %>' Text='<%# ShowDescription(Eval("Description")) %>' />
                    </asp:PlaceHolder>
                    <asp:PlaceHolder runat="server" Visible='<%# ToDisplayVideo2Flow("Video", Eval("MediaType"), Eval("Info"), Eval("FileName"), "youtube") || ToDisplayVideo2Flow("Video", Eval("MediaType"), Eval("Info"), Eval("FileName"), "flv") %>'>
                        <asp:PlaceHolder runat="server" Visible='<%# ToDisplayVideo2Flow("Video", Eval("MediaType"), Eval("Info"), Eval("FileName"), "youtube") %>'>
                            <video class="VGFlowPlayer" src="<%# GetFlowFileName(Eval("FileName")) %>" width="100%" height="<%# VGheightForced %>" <%# AllowFullscren2 %>></video>
                            <script type="text/javascript">
                                (function (clip, cfg) {
                                    <%# loopFlow %>clip.autoplay = cfg.playOnLoad; clip.controls = cfg.play; clip.volume = <%# moduleSettings.InitialVolume %>;
                                    clip.style.objectFit = { fit: 'contain', scale: 'fill', orig: 'none' }['<%# moduleSettings.VideoPlayerScaling %>'] || 'contain';
                                    if (cfg.poster) { clip.poster = cfg.poster; }
                                    if (!clip.hasAttribute('allowfullscreen')) { clip.setAttribute('controlslist', 'nofullscreen'); }
                                })(document.currentScript.previousElementSibling, { <%# GetFlowPoster(GetThumbPath(Eval("ThumbUrl"))) %><%# PlayOnLoad %>, <%# moduleSettings.InfoButton %> });
                            </script>
                        </asp:PlaceHolder>
                        <asp:PlaceHolder runat="server" Visible='<%# ToDisplayVideo2Flow("Video", Eval("MediaType"), Eval("Info"), Eval("FileName"), "flv") %>'>
                            <video class="VGPlayer" src="<%# GetFlowFileName(Eval("FileName")) %>" width="100%" height="<%# VGheightForced %>" controls></video>
                        </asp:PlaceHolder>
                        <asp:Label ID="mediaTitle2" runat="server" CssClass="VGMediaTitle" Visible='<%# TitleToDisplay(Eval("Title")) %>' Text='<%# ShowTitle(Eval("Title")) %>' />
                        <asp:Label ID="mediaDescription2" runat="server" CssClass="VGMediaDescription" Visible='<%# DescriptionToDisplay(Eval("Description")) %>' Text='<%# ShowDescription(Eval("Description")) %>' />
                    </asp:PlaceHolder>
                    <asp:PlaceHolder runat="server" Visible='<%# ToDisplayVideoHtml5("Video", Eval("MediaType"), Eval("Info"), Eval("FileName")) %>'>
                        <video class="VGHtml5Player" src="<%# GetFlowFileName(Eval("FileName")) %>" width="100%" controls playsinline></video>
                        <asp:Label ID="mediaTitle3" runat="server" CssClass="VGMediaTitle" Visible='<%# TitleToDisplay(Eval("Title")) %>' Text='<%# ShowTitle(Eval("Title")) %>' />
                        <asp:Label ID="mediaDescription3" runat="server" CssClass="VGMediaDescription" Visible='<%# DescriptionToDisplay(Eval("Description")) %>' Text='<%# ShowDescription(Eval("Description")) %>' />
                    </asp:PlaceHolder>
                    <asp:Panel ID="EDNNGSocialSharingForm" runat="server" Visible="false" CssClass="VGShareThis">
                        <a href="#" onclick="var s = this.parentNode.nextElementSibling; s.style.display = s.style.display == 'none' ? '' : 'none'; return false;"><%# ShareThis %></a>
                    </asp:Panel>
                    <div class="VGSharing" style="<%# ShowSharingStyle %>"><%# GetFacbookIframeLikeButton(Eval("MediaID")) %><%# GetGooglePlusButton(Eval("MediaID")) %><%# GetTwitterButton(Eval("MediaID")) %></div>
                    <asp:Panel ID="ViewMediaLink" runat="server" CssClass="VGMediaLink">
                        <a href="<%# GetMediaURLBackLink(Eval("MediaID")) %>"><%# LinkThis %></a>
                    </asp:Panel>
                </div>
            </ItemTemplate>
        </asp:DataList>
        <div class="VGPaging">
            <asp:LinkButton ID="btnVGPrev" runat="server" CssClass="VGPrev" Text="&laquo; Prev" OnClick="btnVGPrev_Click" />
            <asp:GridView ID="gvVGalPagination" runat="server" DataSourceID="odsGetVideos" AllowPaging="true" AutoGenerateColumns="false" ShowHeader="false" GridLines="None" CssClass="VGPager" RowStyle-CssClass="VGPagerRow" OnPageIndexChanged="gvVGalPagination_PageIndexChanged" OnSelectedIndexChanged="gvVGalPagination_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField />
                </Columns>
            </asp:GridView>
            <asp:LinkButton ID="btnVGNext" runat="server" CssClass="VGNext" Text="Next &raquo;" OnClick="btnVGNext_Click" />
        </div>
    </div>
</asp:Panel>
<asp:ObjectDataSource ID="odsGetVideos" runat="server" TypeName="LanraVex.Modules.LanraVexGallery.DataAcess" SelectMethod="GetVideosFromGallery">
    <SelectParameters>
        <asp:Parameter Name="portalId" />
        <asp:Parameter Name="galleryId" />
        <asp:Parameter Name="randomize" />
    </SelectParameters>
</asp:ObjectDataSource>
<asp:ObjectDataSource ID="odsIntegrate" runat="server" TypeName="LanraVex.Modules.LanraVexGallery.DataAcess" SelectMethod="GetArticleGallery">
    <SelectParameters>
        <asp:Parameter Name="portalId" />
        <asp:Parameter Name="moduleId" />
        <asp:Parameter Name="articleId" />
    </SelectParameters>
</asp:ObjectDataSource>
