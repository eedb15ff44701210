<?xml version="1.0" encoding="utf-8"?>
<!-- Dictionary dialog: the terms of one page, search by code or text, paging. A click on a term
     puts its code into the input the dialog was opened for and closes it. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/dic">
    <h3><xsl:value-of select="@name"/></h3>
    <div>
      Код <input type="text" name="codeFilter" value="{@codeFilter}"/>
      Текст <input type="text" name="textFilter" value="{@textFilter}"/>
      <input type="hidden" name="start" value="{@start}"/>
      <input type="button" value="Найти" onclick="document.getElementsByName('start')[0].value='0'; window.external.MakeAction('Search')"/>
    </div>
    <table class="dic">
      <xsl:for-each select="term">
        <tr onclick="var i=window.external.MakeAction('DialogArguments'); i.value=this.getAttribute('code'); window.external.MakeAction('Close')" code="{@id}">
          <xsl:if test="@current"><xsl:attribute name="class">current</xsl:attribute></xsl:if>
          <td><xsl:value-of select="@id"/></td>
          <td><xsl:value-of select="."/></td>
        </tr>
      </xsl:for-each>
    </table>
    <xsl:if test="@count">
      <div>
        <xsl:if test="@start &gt; 0">
          <input type="button" value="&lt;&lt;" onclick="document.getElementsByName('start')[0].value='{@start - @count}'; window.external.MakeAction('MoveBack')"/>
        </xsl:if>
        <xsl:if test="@start + @count &lt; @totalCount">
          <input type="button" value="&gt;&gt;" onclick="document.getElementsByName('start')[0].value='{@start + @count}'; window.external.MakeAction('MoveNext')"/>
        </xsl:if>
      </div>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
