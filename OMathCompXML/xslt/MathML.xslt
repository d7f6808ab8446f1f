<?xml version="1.0" encoding="utf-8"?>
<!--
  MathML (in the MathML namespace or in none) to AdoMath XML, after MoveFunctionRoot has grouped
  each function name with its argument (mrow/@function). One EQ per math element (Sec, Text,
  Book, EID). Tokens (mi, mn, mo, mtext) are given as Type 20 f directly; BuildMathML adds their
  text to the parent EQ's Text and lists them as parameters.
  Type codes of f (argument slots FT in order):
   1  mover with accent="true"  m_e, m_acc (Text = accent char)
   2  mfrac                     m_num, m_den
   3  msup                      m_e, m_sup
   4  msqrt, mroot              m_deg (empty for msqrt), m_e
   5  mfenced                   one m_e per child; RangeText = open+close ("()" default)
   7  munderover/munder/mover on an operator (∑ ∏ ∫)  m_sub, m_sup, m_e (the next sibling)
   8  mrow with function        m_e (the function's argument); RangeText = function name
   11 mtable                    m_e per mtd (row-major), Rows/Cols
   17 msub                      m_e, m_sub
   18 msubsup                   m_e, m_sub, m_sup
   20 token (mi, mn, mo, mtext)
   99 any other element         its children as EQ (FT m_ + element name)
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" encoding="utf-8" indent="no"/>

  <xsl:template match="/">
    <XMLOMaths>
      <Parameters Eps="0" ArgName="" xName="" ConstName="" X1="0" X2="0" Nx="0" yName="" Y1="0" Y2="0" Ny="0"/>
      <xsl:for-each select="//*[local-name()='math']">
        <EQ Sec="1" Text="" Book="" EID="{position()}">
          <xsl:apply-templates select="*"/>
        </EQ>
      </xsl:for-each>
    </XMLOMaths>
  </xsl:template>

  <xsl:template name="arg">
    <xsl:param name="ft"/>
    <xsl:param name="nodes"/>
    <EQ Type="1" Text="" NestingLevel="{count(ancestor::*) }" FT="{$ft}" Book="" EID="0">
      <xsl:apply-templates select="$nodes"/>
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

  <xsl:template match="*[local-name()='mi' or local-name()='mn' or local-name()='mo' or local-name()='mtext']">
    <xsl:call-template name="token"/>
  </xsl:template>

  <xsl:template name="token">
    <xsl:variable name="t" select="normalize-space(.)"/>
    <!-- invisible function application / times / separator / plus give no token -->
    <xsl:if test="$t != '' and not(contains('&#x2061;&#x2062;&#x2063;&#x2064;', $t))">
      <f>
        <xsl:call-template name="fattr"><xsl:with-param name="type" select="20"/><xsl:with-param name="text" select="$t"/><xsl:with-param name="args" select="0"/></xsl:call-template>
      </f>
    </xsl:if>
  </xsl:template>

  <xsl:template match="*[local-name()='mrow' or local-name()='mstyle' or local-name()='semantics' or local-name()='mpadded']">
    <xsl:apply-templates select="*"/>
  </xsl:template>

  <xsl:template match="*[local-name()='mrow'][@function]" priority="2">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="8"/><xsl:with-param name="text" select="@function"/><xsl:with-param name="args" select="1"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[not(normalize-space(.) = current()/@function)]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='mfrac']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="2"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_num'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_den'"/><xsl:with-param name="nodes" select="*[2]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='msup']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="3"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="nodes" select="*[2]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='msub']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="17"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="nodes" select="*[2]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='msubsup']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="18"/><xsl:with-param name="args" select="3"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="nodes" select="*[2]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="nodes" select="*[3]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='msqrt']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="4"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_deg'"/><xsl:with-param name="nodes" select="/.."/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='mroot']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="4"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_deg'"/><xsl:with-param name="nodes" select="*[2]"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='mover'][@accent='true']">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="1"/><xsl:with-param name="args" select="2"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*[1]"/></xsl:call-template>
      <EQ Type="1" Text="{normalize-space(*[2])}" NestingLevel="{count(ancestor::*)}" FT="m_acc" Book="" EID="0"/>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='munderover' or local-name()='munder' or local-name()='mover' or local-name()='msubsup'][*[1][local-name()='mo']]" priority="2">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="7"/><xsl:with-param name="text" select="normalize-space(*[1])"/><xsl:with-param name="args" select="3"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sub'"/><xsl:with-param name="nodes" select="*[2][local-name(..) != 'mover']"/></xsl:call-template>
      <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_sup'"/><xsl:with-param name="nodes" select="*[3] | *[2][local-name(..) = 'mover']"/></xsl:call-template>
      <EQ Type="1" Text="" NestingLevel="{count(ancestor::*)}" FT="m_e" Book="" EID="0">
        <xsl:apply-templates select="following-sibling::*[1]" mode="operand"/>
      </EQ>
    </f>
  </xsl:template>

  <xsl:template match="*" mode="operand">
    <xsl:choose>
      <xsl:when test="local-name()='mi' or local-name()='mn' or local-name()='mo' or local-name()='mtext'"><xsl:call-template name="token"/></xsl:when>
      <xsl:otherwise><xsl:apply-templates select="*"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>

  <!-- the operand of an n-ary is taken into it -->
  <xsl:template match="*[preceding-sibling::*[1][local-name()='munderover' or local-name()='munder' or local-name()='mover' or local-name()='msubsup'][*[1][local-name()='mo']]]" priority="3"/>

  <xsl:template match="*[local-name()='mfenced']">
    <xsl:variable name="open"><xsl:choose><xsl:when test="@open"><xsl:value-of select="@open"/></xsl:when><xsl:otherwise>(</xsl:otherwise></xsl:choose></xsl:variable>
    <xsl:variable name="close"><xsl:choose><xsl:when test="@close"><xsl:value-of select="@close"/></xsl:when><xsl:otherwise>)</xsl:otherwise></xsl:choose></xsl:variable>
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="5"/><xsl:with-param name="text" select="concat($open, $close)"/><xsl:with-param name="args" select="count(*)"/></xsl:call-template>
      <xsl:for-each select="*">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='mtable']">
    <f Rows="{count(*)}" Cols="{count(*[1]/*)}">
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="11"/><xsl:with-param name="args" select="count(*/*)"/></xsl:call-template>
      <xsl:for-each select="*/*">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="'m_e'"/><xsl:with-param name="nodes" select="*"/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="*[local-name()='annotation' or local-name()='annotation-xml']"/>

  <xsl:template match="*">
    <f>
      <xsl:call-template name="fattr"><xsl:with-param name="type" select="99"/><xsl:with-param name="text" select="local-name()"/><xsl:with-param name="args" select="count(*)"/></xsl:call-template>
      <xsl:for-each select="*">
        <xsl:call-template name="arg"><xsl:with-param name="ft" select="concat('m_', local-name())"/><xsl:with-param name="nodes" select="."/></xsl:call-template>
      </xsl:for-each>
    </f>
  </xsl:template>

  <xsl:template match="text()"/>
</xsl:stylesheet>
