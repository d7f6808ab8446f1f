<?xml version="1.0" encoding="utf-8"?>
<!--
  Office Math (m: http://schemas.openxmlformats.org/officeDocument/2006/math) to AdoMath XML.
  Serves Word (word/document.xml, and the flat package of Range.WordOpenXML), PowerPoint slides
  and Excel/Visio drawings (a14:m inside mc:AlternateContent): every m:oMath is one equation.
  Output: XMLOMaths / Parameters, then in document order one EQ per m:oMath (Sec, Text, Book, EID)
  and, for Word, bookStart (bookName, bookID) / bookEnd (bookID) where w:bookmarkStart/End stand.
  Text runs become m_t (RangeText = run text, p = m:rPr/m:sty/@m:val or ""); BuildXML turns them
  into Type 20 tokens. Argument EQ: Type="1" Text="" NestingLevel FT Book EID.
  Type codes of f (RangeText; argument slots FT in order):
   1  m:acc      accent             ""                  m_e, m_acc (Text = accent char)
   2  m:f        fraction           ""                  m_num, m_den
   3  m:sSup     superscript        ""                  m_e, m_sup
   4  m:rad      radical            ""                  m_deg (empty = square root), m_e
   5  m:d        delimiter          begChr+endChr "()"  one m_e per element
   6  m:eqArr    equation array     ""                  one m_e per row (BuildEqArrXML adds 31)
   7  m:nary     n-ary              chr, default "∫"    m_sub, m_sup, m_e
   8  m:func     function           function name       m_e, m_sub (log base), m_sup (power of the result)
   9  m:bar      bar                ""                  m_e
   10 m:box, m:borderBox            ""                  m_e
   11 m:m        matrix (Rows, Cols) ""                 m_e per cell, row-major
   17 m:sSub     subscript          ""                  m_e, m_sub
   18 m:sSubSup  sub-superscript    ""                  m_e, m_sub, m_sup
   20 token (made by BuildXML from m_t)
   31 equation-array row (made by BuildEqArrXML): m_e, m_Left, m_Right
   99 any other construct           local name          each child as EQ (FT m_ + child name)
  Parameters Sec and Book: CompileWord passes them; without Sec the section is counted from
  the w:sectPr before the equation.
-->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:m="http://schemas.openxmlformats.org/officeDocument/2006/math"
    xmlns:w="http://schemas.openxmlformats.org/wordprocessingml/2006/main"
    exclude-result-prefixes="m w">
  <xsl:output method="xml" encoding="utf-8" indent="no"/>
  <xsl:param name="Sec" select="''"/>
  <xsl:param name="Book" select="''"/>

  <xsl:template match="/">
    <XMLOMaths>
      <Parameters Eps="0" ArgName="" xName="" ConstName="" X1="0" X2="0" Nx="0" yName="" Y1="0" Y2="0" Ny="0"/>
      <xsl:for-each select="//m:oMath[not(ancestor::m:oMath)] | //w:bookmarkStart | //w:bookmarkEnd">
        <xsl:choose>
          <xsl:when test="self::w:bookmarkStart">
            <bookStart bookName="{@w:name}" bookID="{@w:id}"/>
          </xsl:when>
          <xsl:when test="self::w:bookmarkEnd">
            <bookEnd bookID="{@w:id}"/>
          </xsl:when>
          <xsl:otherwise>
            <EQ Text="" Book="{$Book}" EID="{count(preceding::m:oMath) + 1}">
              <xsl:attribute name="Sec">
                <xsl:choose>
                  <xsl:when test="$Sec != ''"><xsl:value-of select="$Sec"/></xsl:when>
                  <xsl:otherwise><xsl:value-of select="count(preceding::w:sectPr) - count(ancestor::w:p/w:pPr/w:sectPr) + 1"/></xsl:otherwise>
                </xsl:choose>
              </xsl:attribute>
              <xsl:apply-templates select="*"/>
            </EQ>
          </xsl:otherwise>
        </xsl:choose>
      </xsl:for-each>
    </XMLOMaths>
  </xsl:template>

  <!-- one argument slot -->
  <xsl:template name="arg">
    <xsl:param name="ft"/>
    <xsl:param name="node"/>
    <EQ Type="1" Text="" NestingLevel="{count(ancestor::m:e | ancestor::m:num | ancestor::m:den | ancestor::m:sub | ancestor::m:sup | ancestor::m:deg | ancestor::m:lim | ancestor::m:fName) + 1}" FT="{$ft}" Book="{$Book}" EID="0">
      <xsl:apply-templates select="$node/*"/>
    </EQ>
  </xsl:template>

  <xsl:template name="fattr">
    <xsl:param name="type"/>
    <xsl:param name="text" select="''"/>
    <xsl:param name="args"/>
    <xsl:attribute name="Type"><xsl:value-of select="$type"/></xsl:attribute>
    <xsl:attribute name="RangeText"><xsl:value-of select="$text"/></xsl:attribute>
    <xsl:attribute name="ArgsCount"><xsl:value-of select="$args"/></xsl:attribute>
    <xsl:attribute name="FSeq"><xsl:value-of select="count(preceding-sibling::*)"/></xsl:attribute>
    <xsl:attribute name="nfind">0</xsl:attribute>
  </xsl:template>

  <xsl:template match="m:r">
    <m_t RangeText="{m:t}" p="{m:rPr/m:sty/@m:val}"/>
  </xsl:template>

  <xsl:template match="m:acc">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="1"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
      <EQ Type="1" NestingLevel="{count(ancestor::m:e | ancestor::m:num | ancestor::m:den | ancestor::m:sub | ancestor::m:sup | ancestor::m:deg | ancestor::m:lim | ancestor::m:fName) + 1}" FT="m_acc" Book="{$Book}" EID="0">
        <xsl:attribute name="Text">
          <xsl:choose>
            <xsl:when test="m:accPr/m:chr"><xsl:value-of select="m:accPr/m:chr/@m:val"/></xsl:when>
            <xsl:otherwise>&#x302;</xsl:otherwise>
          </xsl:choose>
        </xsl:attribute>
      </EQ>
    </f>
  </xsl:template>

  <xsl:template match="m:f">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="2"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_num'"/><xsl:with-param name="node" select="m:num"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_den'"/><xsl:with-param name="node" select="m:den"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="m:sSup">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="3"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="node" select="m:sup"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="m:rad">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="4"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_deg'"/><xsl:with-param name="node" select="m:deg"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="m:d">
    <xsl:variable name="beg">
      <xsl:choose>
        <xsl:when test="m:dPr/m:begChr"><xsl:value-of select="m:dPr/m:begChr/@m:val"/></xsl:when>
        <xsl:otherwise>(</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="end">
      <xsl:choose>
        <xsl:when test="m:dPr/m:endChr"><xsl:value-of select="m:dPr/m:endChr/@m:val"/></xsl:when>
        <xsl:otherwise>)</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="5"/><xsl:with-param name="text" select="concat($beg, $end)"/><xsl:with-param name="args" select="count(m:e)"/></xsl:call-template>
      <xsl:for-each select="m:e">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="m:eqArr">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="6"/><xsl:with-param name="args" select="count(m:e)"/></xsl:call-template>
      <xsl:for-each select="m:e">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="m:nary">
    <xsl:variable name="chr">
      <xsl:choose>
        <xsl:when test="m:naryPr/m:chr"><xsl:value-of select="m:naryPr/m:chr/@m:val"/></xsl:when>
        <xsl:otherwise>&#x222B;</xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="7"/><xsl:with-param name="text" select="$chr"/><xsl:with-param name="args" select="3"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="node" select="m:sub"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="node" select="m:sup"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
    </f>
  </xsl:template>

  <!-- a name with a script (sin², log₂) keeps its base as the name and gives m_sub, m_sup -->
  <xsl:template match="m:func">
    <xsl:variable name="script" select="m:fName/m:sSup | m:fName/m:sSub | m:fName/m:sSubSup"/>
    <f>
      <xsl:call-template name="fattr">
        <xsl:with-param name="type" select="8"/>
        <xsl:with-param name="text"><xsl:choose><xsl:when test="$script"><xsl:value-of select="normalize-space($script/m:e)"/></xsl:when><xsl:otherwise><xsl:value-of select="normalize-space(m:fName)"/></xsl:otherwise></xsl:choose></xsl:with-param>
        <xsl:with-param name="args" select="1 + count($script/m:sub | $script/m:sup)"/>
      </xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
      <xsl:for-each select="$script/m:sub | $script/m:sup">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="concat('m_', local-name())"/><xsl:with-param name="node" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="m:bar | m:box | m:borderBox">
    <f>
      <xsl:call-template name="fattr">
        <xsl:with-param name="type"><xsl:choose><xsl:when test="self::m:bar">9</xsl:when><xsl:otherwise>10</xsl:otherwise></xsl:choose></xsl:with-param>
        <xsl:with-param name="args" select="1"/>
      </xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="m:m">
    <f Rows="{count(m:mr)}" Cols="{count(m:mr[1]/m:e)}">
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="11"/><xsl:with-param name="args" select="count(m:mr/m:e)"/></xsl:call-template>
      <xsl:for-each select="m:mr/m:e">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="m:sSub">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="17"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="node" select="m:sub"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="m:sSubSup">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="18"/><xsl:with-param name="args" select="3"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="node" select="m:e"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="node" select="m:sub"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="node" select="m:sup"/></xsl:call-template>
    </f>
  </xsl:template>

  <!-- any other construct (groupChr, limLow, limUp, sPre, phant, ...) -->
  <xsl:template match="m:*">
    <xsl:variable name="parts" select="*[not(substring(local-name(), string-length(local-name()) - 1) = 'Pr')]"/>
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="99"/><xsl:with-param name="text" select="local-name()"/><xsl:with-param name="args" select="count($parts)"/></xsl:call-template>
      <xsl:for-each select="$parts">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="concat('m_', local-name())"/><xsl:with-param name="node" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <!-- properties, control properties and non-math content give nothing -->
  <xsl:template match="m:*[substring(local-name(), string-length(local-name()) - 1) = 'Pr']" priority="2"/>
  <xsl:template match="*"/>
  <xsl:template match="text()"/>
</xsl:stylesheet>
